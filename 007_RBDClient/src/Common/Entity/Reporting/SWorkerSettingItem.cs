namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// One row per station and exam date for the staff settings report; staff and subjects are
    /// already flattened into comma-separated text rather than held as lists.
    /// </summary>
    public class SWorkerSettingItem
    {
        #region Properties

        /// <summary>
        /// Unlike the neighbouring members this one has no summary; it identifies the same subject
        /// whose code and name follow.
        /// </summary>
        public System.Guid GovernmentId { get; set; }

        /// <summary>
        /// Код субъекта
        /// </summary>
        public int GovernmentCode { get; set; }

        /// <summary>
        /// Название субъекта
        /// </summary>
        public string GovernmentName { get; set; }

        /// <summary>
        /// Id территорий
        /// </summary>
        public System.Guid AreaId { get; set; }

        /// <summary>
        /// Код территории
        /// </summary>
        public int AreaCode { get; set; }

        /// <summary>
        /// Название территории
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// Id ППЭ
        /// </summary>
        public System.Guid StationId { get; set; }

        /// <summary>
        /// Код ППЭ
        /// </summary>
        public int StationCode { get; set; }

        /// <summary>
        /// Название ППЭ
        /// </summary>
        public string StationName { get; set; }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Сотрудники штаба + должность в ППЭ (через запятую)
        /// </summary>
        public string SWorkers { get; set; }

        /// <summary>
        /// Предметы через запятую
        /// </summary>
        public string Exams { get; set; }

        #endregion Properties
    }
}
