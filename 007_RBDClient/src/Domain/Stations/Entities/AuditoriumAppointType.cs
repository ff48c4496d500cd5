namespace RBD.Client.Domain.Stations.Entities
{
    /// <summary>
    /// Назначение аудитории
    /// </summary>
    public enum AuditoriumAppointType
    {
        /// <summary>
        /// Default value, meaning no purpose has been assigned to the auditorium.
        /// </summary>
        None,
        /// <summary>
        /// Устные предметы (говорение)
        /// </summary>
        Voice,
        /// <summary>
        /// Для подготовки
        /// </summary>
        Preparation,
        /// <summary>
        /// Письменные
        /// </summary>
        Written,
    }
}
