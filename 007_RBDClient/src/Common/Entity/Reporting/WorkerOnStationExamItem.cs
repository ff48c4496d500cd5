namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// Number of workers at one station in one position and role; the count is given, not computed
    /// here.
    /// </summary>
    public class WorkerOnStationExamItem
    {
        /// <summary>
        /// ID ППЭ
        /// </summary>
        public System.Guid StationId { get; set; }

        /// <summary>
        /// Код должности
        /// </summary>
        public int PositionCode { get; set; }

        /// <summary>
        /// Код роли
        /// </summary>
        public int PositionRole { get; set; }

        /// <summary>
        /// Количество работников
        /// </summary>
        public int WorkersCount { get; set; }
    }
}
