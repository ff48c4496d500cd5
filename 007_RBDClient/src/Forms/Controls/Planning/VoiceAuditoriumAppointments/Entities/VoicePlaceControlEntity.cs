/*
 * Represents one voice place as a queue number and a type. Setup and Clear change the state and
 * then raise OnChange. The constructors set values without raising it, since nobody can be
 * subscribed yet.
 */
using System;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities
{
    public class VoicePlaceControlEntity
    {
        public VoicePlaceTypes VoicePlaceType { get; private set; }

        public int Queue { get; private set; }

        /// <summary>
        /// Raised only by Setup and Clear. Display controls refresh on it.
        /// </summary>
        public event EventHandler OnChange;

        public VoicePlaceControlEntity()
        {
            Queue = 0;
            VoicePlaceType = VoicePlaceTypes.None;
        }

        public VoicePlaceControlEntity(int queue, VoicePlaceTypes color)
        {
            Queue = queue;
            VoicePlaceType = color;
        }

        public void Clear()
        {
            Queue = 0;
            VoicePlaceType = VoicePlaceTypes.None;
            RaiseChangeEvent();
        }

        public void Setup(int queue, VoicePlaceTypes color)
        {
            Queue = queue;
            VoicePlaceType = color;
            RaiseChangeEvent();
        }

        /// <summary>
        /// The null check lets places change when no handler is attached.
        /// </summary>
        private void RaiseChangeEvent()
        {
            if (OnChange != null)
            {
                OnChange(this, EventArgs.Empty);
            }
        }
    }
}
