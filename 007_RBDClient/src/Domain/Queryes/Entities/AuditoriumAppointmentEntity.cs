namespace RBD.Client.Domain.Queryes.Entities
{
    /// <summary>
    ///     Назначение аудитории
    /// </summary>
    public class AuditoriumAppointmentEntity : IExamCapacity
    {
        /// <summary>
        ///     ID экзамена
        /// </summary>
        public int ExamGlobalId { get; set; }

        /// <summary>
        ///     Число мест, занимаемых на экзамене
        /// </summary>
        public int? PlacesCount { get; set; }

       
        /// <summary>
        ///     true если назначен на подготовку
        ///     false если назначен на проведение
        /// </summary>
        public bool IsPreparation { get; set; }

        public int SubjectCode { get; set; }

        public RBD.Common.Enums.LimitPotencial LimitPotencial { get; set; }

        public int Capacity
        {
            // A missing PlacesCount counts as zero seats here, unlike
            // AppointmentForTrainingVolume, which falls back to the room's PlaceCount.
            get { return PlacesCount.HasValue ? PlacesCount.Value : 0; }
        }
    }
}
