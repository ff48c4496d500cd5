namespace RBD.Client.Domain.Stations.StationEntityActions
{
    /// <summary>
    /// Параметры рассадки участника
    /// </summary>
    public interface IStandardAndVoiceSeatParameters
    {
        /// <summary>
        /// Автоматически назначить аудитории
        /// </summary>
        bool AutoAppointAuditoriums { get; }

        /// <summary>
        /// Глоб код экзамена для назначения на аудитории для говорения
        /// </summary>
        int[] ExamGlobalIds { get; }
    }
}
