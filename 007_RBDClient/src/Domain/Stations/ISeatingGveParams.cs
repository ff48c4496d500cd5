namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// Parameters for searching seating of participants.
    /// </summary>
    public interface ISeatingGveParams
    {
        /// <summary>
        /// True - искать только незавершенные
        /// </summary>
        bool ShowOnlyNotFinished { get; }
    }
}
