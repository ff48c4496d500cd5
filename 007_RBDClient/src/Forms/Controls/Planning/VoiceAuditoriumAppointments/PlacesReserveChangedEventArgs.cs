/*
 * Event data that carries an exam's global id and a place count, both set in the constructor and
 * read-only afterwards.
 */
namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    using System;

    public class PlacesReserveChangedEventArgs : EventArgs
    {
        #region Constructors (1)

        public PlacesReserveChangedEventArgs (int examGlobalId, int placeCount)
        {
            PlaceCount = placeCount;
            ExamGlobalId = examGlobalId;
        }

        #endregion Constructors

        #region Properties (2)

        public int ExamGlobalId { get; private set; }

        public int PlaceCount { get; private set; }

        #endregion Properties
    }
}
