namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Values are implicit (0 to 2), so reordering the members changes their order and any stored
    /// numbers.
    /// </summary>
    public enum ParticipantAppointmentTypeOrder {
        /// <summary>
        /// Образовательные организации
        /// </summary>
        School,

        /// <summary>
        /// Классы
        /// </summary>
        Class,

        /// <summary>
        /// Участники
        /// </summary>
        Participant
    }
}
