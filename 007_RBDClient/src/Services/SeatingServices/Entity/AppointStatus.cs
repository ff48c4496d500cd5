namespace RBD.Client.Services.SeatingServices.Entity
{
    /// <summary>
    /// Seating status of both participants and rooms, moving from Free through ReadyToAppoint to
    /// Appointed.
    /// </summary>
    public enum AppointStatus
    {
        /// <summary>
        /// Свободный для назначения
        /// </summary>
        Free,
        /// <summary>
        /// Готов к назаначению в аудиторию (может быть на одной аудитории)
        /// </summary>
        ReadyToAppoint,
        /// <summary>
        /// Назначен (как участник, так и аудитория)
        /// </summary>
        Appointed
    }

    public enum SeatingCompleteStatus
    {
        /// <summary>
        /// None means the seating result has not been decided yet.
        /// </summary>
        None,
        Complete,
        Error,
        /// <summary>
        /// Пункт рассажен не полностью (нет участников или не хватает работников)
        /// </summary>
        NotComplete
    }
}
