namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    /// <summary>
    /// Направление печати
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// No explicit values, so Horizontal is 0 and the default.
        /// </summary>
        Horizontal,
        Vertical,
    }
}
