/*
 * Summarises, for each voice auditorium, how many participants sit there and how they split across
 * preparation auditoriums. Participants are matched by ParticipantId, and preparation places are
 * grouped by the auditorium of their VoiceWorkPlace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public static class LinkAuditoriumReportCreator
    {
        public static Dictionary<PeopleInAuditorium, PeopleInAuditorium[]> Create(
            ICollection<PlaceAppointEntity> voicePlaces,
            ICollection<PlaceAppointEntity> preparationPlaces)
        {
            var result = new Dictionary<PeopleInAuditorium, PeopleInAuditorium[]>();
            // A null input yields an empty dictionary instead of an exception.
            if (voicePlaces == null || preparationPlaces == null) return result;

            // Distinct depends on how the Auditorium type defines equality.
            var voiceAuditoriums = voicePlaces.Select(x => x.VoiceWorkPlace.Auditorium).Distinct();

            foreach (var voiceAuditorium in voiceAuditoriums)
            {
                var participantIds = voicePlaces.Where(x => x.VoiceWorkPlace.Auditorium.Equals(voiceAuditorium))
                    .Select(x => x.Participant.ParticipantId).ToArray();

                // For example, take a voice auditorium with 3 participants where two prepare in P1
                // and one in P2. It maps to [P1 (2), P2 (1)]. Participants with no preparation
                // place simply don't appear here.
                var preparations = preparationPlaces
                    .Where(x => participantIds.Contains(x.Participant.ParticipantId))
                    .GroupBy(x => x.VoiceWorkPlace.Auditorium)
                    .Select(x => new PeopleInAuditorium { AuditoriumCode = x.Key.AuditoriumCode, PeopleCount = x.Count() })
                    .ToArray();

                // Keys are new PeopleInAuditorium instances, and the class doesn't override
                // Equals, so keys compare by reference and Add never collides.
                result.Add(new PeopleInAuditorium { AuditoriumCode = voiceAuditorium.AuditoriumCode, PeopleCount = participantIds.Length }, preparations);
            }

            return result;
        }
    }

    public class PeopleInAuditorium
    {
        private string _auditoriumCode;
        private int _peopleCount;

        public string AuditoriumCode
        {
            get { return _auditoriumCode; }
            set { _auditoriumCode = value; }
        }

        public int PeopleCount
        {
            get { return _peopleCount; }
            set { _peopleCount = value; }
        }

        /// <summary>
        /// Produces display text such as "code (count)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1})", AuditoriumCode, PeopleCount);
        }
    }
}
