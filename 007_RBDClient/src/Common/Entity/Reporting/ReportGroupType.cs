namespace RBD.Client.Common.Entity.Reporting {
    /// <summary>
    /// Starts at 1, so the default value 0 matches no member.
    /// </summary>
    public enum ReportGroupType {
        /// <summary>
        /// Общий
        /// </summary>
        Common = 1,

        /// <summary>
        /// Для ТОМ -> 5.2... 5.4т
        /// </summary>
        Tom,

        /// <summary>
        /// для ОВЗ -> 5.2... 5.4о
        /// </summary>
        Ovz,

        /// <summary>
        /// Устно
        /// </summary>
        Verbal,
        /// <summary>
        /// Устно для ГИА-9, специализированных и МЦКО устно
        /// </summary>
        VerbalGia,

        /// <summary>
        /// ГВЭ
        /// </summary>
        Gve
    }
}
