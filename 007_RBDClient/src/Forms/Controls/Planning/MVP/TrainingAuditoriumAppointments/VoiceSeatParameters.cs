/*
 * Holds the voice seating options defined by IVoiceSeatParameters as settable properties, with no
 * logic and only the type defaults for unset values.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    internal class VoiceSeatParameters : IVoiceSeatParameters
    {
        #region IVoiceSeatParameters Members

        public bool UseNotAppointedAuditory { get; set; }

        public bool UseNotAppointedAuditoryPreparation { get; set; }

        public bool IgnoreLimitPotentialPreparation { get; set; }

        public int NotHaveGiaAllowed { get; set; }

        public int NotHaveDecision { get; set; }

        #endregion
    }
}
