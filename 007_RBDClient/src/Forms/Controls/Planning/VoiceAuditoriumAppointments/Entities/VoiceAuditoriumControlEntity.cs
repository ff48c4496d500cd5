/*
 * Holds an auditorium code and its list of voice places, built by copying a given sequence or by
 * creating a count of default places. Callers read the places through a read-only view and can
 * fill them all at random.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities
{
    public class VoiceAuditoriumControlEntity
    {
        /// <summary>
        /// Only the constructors assign this list and no member adds or removes entries, so the
        /// place count is fixed after construction.
        /// </summary>
        private readonly List<VoicePlaceControlEntity> _voicePlaces;

        public string AuditoriumCode { get; private set; }
        public ReadOnlyCollection<VoicePlaceControlEntity> VoicePlaces
        {
            // Each get wraps the same list, so it costs no copy.
            get { return _voicePlaces.AsReadOnly(); }
        }

        public VoiceAuditoriumControlEntity(string auditoriumCode, IEnumerable<VoicePlaceControlEntity> voicePlaces)
        {
            AuditoriumCode = auditoriumCode;
            // Copies the sequence, so later changes to the caller's collection don't reach this
            // list; null throws.
            _voicePlaces = new List<VoicePlaceControlEntity>(voicePlaces);
        }

        public VoiceAuditoriumControlEntity(string auditoriumCode, int voicePlaces)
        {
            AuditoriumCode = auditoriumCode;
            var places = new List<VoicePlaceControlEntity>();
            // A count of 3 gives three default places; zero or a negative count gives an empty
            // list.
            for (int i = 0; i < voicePlaces; i++)
            {
                places.Add(new VoicePlaceControlEntity());
            }
            _voicePlaces = places.ToList();
        }


        /// <summary>
        /// Fills every place with a queue of 0 to 4 and one of the four languages, so None (the
        /// default) is never chosen. Each place raises OnChange.
        /// </summary>
        public void RandomAppoint(System.Random rnd)
        {
            var types = new[] { VoicePlaceTypes.English, VoicePlaceTypes.German, VoicePlaceTypes.French, VoicePlaceTypes.Spanish };
            foreach (var place in _voicePlaces)
            {
                place.Setup(rnd.Next(5), types[rnd.Next(types.Length)]);
            }
        }
    }
}
