namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// Stored values are explicit; changing them alters the meaning of persisted data.
    /// </summary>
    public enum AuditoriumBunchType
    {
        Standard = 0,
        Singleton = 1,
        // A bunch for migration (special limited-potential) auditoriums.
        Migration = 2,
    }
}
