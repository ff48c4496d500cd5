/*
 * Event data asking for an exam's maximum place count: ExamGlobalId is fixed at construction.
 */
namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    using System;

    public class QueryMaxPlacesEventArgs: EventArgs
    {
        #region Constructors (1)

        public QueryMaxPlacesEventArgs(int examGlobalId)
        {
            ExamGlobalId = examGlobalId;
        }

        #endregion Constructors

        #region Properties (2)

        public int ExamGlobalId { get; private set; }

        /// <summary>
        /// MaxPlacesCount has a public setter so the answer can be written back into the same
        /// object; it stays 0 until set.
        /// </summary>
        public int MaxPlacesCount { get; set; }

        #endregion Properties
    }
}
