namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Вкладки карточки региона (порядок вкладок на карточке).
    /// </summary>
    public enum RegionTab : int
    {
        Rcoi,
        Gek,
        Oyo
    }
}
