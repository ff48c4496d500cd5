namespace RBD.Client.Forms.Controls.ParticipantControls.MVP
{
    /// <summary>
    /// Что переносится вместе с ОО регистрации при массовой смене ОО.
    /// </summary>
    public class ChangeOutgoingSchoolParams
    {
        /// <summary>
        /// Назначения на сочинение (изложение) в прежней ОО регистрации переходят в новую ОО
        /// </summary>
        public bool ChangeOpusSchoolRegistration { get; set; }

        /// <summary>
        /// И назначения на сочинение (изложение) в любых других ОО
        /// </summary>
        public bool ChangeOtherOpusSchoolRegistration { get; set; }
    }
}
