namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Состояние формы Печати пропусков
    /// </summary>
    public enum PassReportDialogState
    {
        /// <summary>
        /// Обычное
        /// </summary>
        Normal,
        /// <summary>
        /// скрыт фильтр, только параметры экспорта.
        /// </summary>
        HideFilter,
        /// <summary>
        /// режим печати
        /// </summary>
        Print
    }
}
