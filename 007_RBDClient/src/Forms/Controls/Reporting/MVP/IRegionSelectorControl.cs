namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface IRegionSelectorControl
    {
        /// <summary>
        /// Возвращает выбранный регион или null, если ни чего не выбрано
        /// </summary>
        int? SelectedRegion { get; }
    }
}
