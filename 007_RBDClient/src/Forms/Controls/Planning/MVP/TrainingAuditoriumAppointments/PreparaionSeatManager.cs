/*
 * Seats a group of participants from voice work places into free preparation places that match
 * their exam and, unless ignored, their LimitPotencial. Free places are grouped by auditorium, and
 * one auditorium with enough free places is chosen when possible. Otherwise the group is split
 * over several auditoriums and the call recurses on whoever is left. The free-place filters are
 * lazy LINQ, so IsEmpty is read again each time they are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Common.Enums;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Services.SeatingServices;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class PreparaionSeatManager : IPreparaionSeatManager
    {
        /// <summary>
        /// A new list holding the same entity objects, so seating through it changes the entities
        /// the caller also holds.
        /// </summary>
        private readonly List<PlaceAppointEntity> _preparationPlaces;

        private readonly bool _ignoreLimitPotential;

        public PreparaionSeatManager(IEnumerable<PlaceAppointEntity> preparationPlaces, bool ignoreLimitPotential)
        {
            _ignoreLimitPotential = ignoreLimitPotential;
            _preparationPlaces = new List<PlaceAppointEntity>(preparationPlaces);
        }

        public void Seat(ICollection<PlaceAppointEntity> voicePlaces, int[] auditoriumExamIds)
        {
            // The exam and LimitPotencial are taken from the first entry only, so the collection
            // must not be empty and is treated as one exam and one LimitPotencial.
            var examGlobalId = voicePlaces.First().ExamGlobalId;
            var placeCount = voicePlaces.Count();
            var limitPotential = voicePlaces.First().LimitPotencial;
            var freeSeats = _preparationPlaces.Where(x => x.IsEmpty).Where(x => x.ExamGlobalId == examGlobalId);
            if (!_ignoreLimitPotential)  
                freeSeats = freeSeats.Where(x => x.LimitPotencial == limitPotential);
            var auditoriums = freeSeats.GroupBy(x => x.VoiceWorkPlace.Auditorium).ToArray();
            var auditoriumGroups = auditoriums.Where(x => x.Count() >= placeCount).ToArray();

            if (auditoriumGroups.Any())
            {
                // Best fit: fewest appointments, then fewest free places. For 3 participants,
                // auditorium A with 5 free places and B with 4, each with one appointment, gives
                // B.
                var auditoriumGroup = auditoriumGroups
                    .OrderBy(x => x.Key.Appointments.Count)
                    .ThenBy(x => x.Count()).First();
                // With several exams in the voice auditorium, an auditorium whose appointments
                // include every one of those exam ids takes precedence, if one exists.
                if (auditoriumExamIds.Length > 1)
                {
                    foreach (var group in auditoriumGroups.Where(x => x.Key.Appointments.Count > 1))
                    {
                        var auditorium = group.Key;
                        var appExams = auditorium.Appointments.Select(x => x.ExamGlobalId).ToArray();
                        if (appExams.Intersect(auditoriumExamIds).Count() == auditoriumExamIds.Length)
                        {
                            auditoriumGroup = group;
                            break;
                        }
                    }
                }

                foreach (var participant in voicePlaces)
                {
                    var seat = auditoriumGroup.First(x => x.IsEmpty);
                    ParticipantOnExamDto participant1 = participant.Participant;
                    seat.SeatParticipant(participant1);
                }
            }
            else
            {
                // Fallback: fill auditoriums from the most free places down, each time taking only
                // the largest remaining group of participants that share one voice work place.
                var freeVoicePlaces = new List<PlaceAppointEntity>(voicePlaces);
                var freeVoiceWorkPlaces = GetWorkPlaceGroup(freeVoicePlaces).ToArray();
                foreach (var auditorium in auditoriums.OrderByDescending(x => x.Count()))
                {
                    var freeAuditoriumSeats = new Queue<PlaceAppointEntity>(auditorium.Where(x => x.IsEmpty));
                    foreach (var workPlace in freeVoiceWorkPlaces)
                    {
                        if (!freeAuditoriumSeats.Any())
                            break;
                        var participant = workPlace;
                        var seat = freeAuditoriumSeats.Dequeue();
                        ParticipantOnExamDto participant1 = participant.Participant;
                        seat.SeatParticipant(participant1);
                        freeVoicePlaces.Remove(participant);
                    }

                    // Everyone is seated, so there is nothing left to recurse on.
                    if (!freeVoicePlaces.Any())
                        return;
                    freeVoiceWorkPlaces = GetWorkPlaceGroup(freeVoicePlaces).ToArray();
                }

                // freeSeats is re-enumerated here, so it reflects the places filled by the loop
                // above.
                var freeSeatsExist = freeSeats.Any();
                if (!freeSeatsExist)
                {
                    throw new ApplicationException("Не удается рассадить участников в аудитории подготовки, не хватает мест");
                }

                // The leftovers go through the same selection again, now against the reduced set
                // of free places.
                Seat(freeVoicePlaces, auditoriumExamIds);
            }
        }

        /// <summary>
        /// Returns the members of the largest group of entries sharing a VoiceWorkPlace, or null
        /// when the input is empty.
        /// </summary>
        private IEnumerable<PlaceAppointEntity> GetWorkPlaceGroup(IEnumerable<PlaceAppointEntity> placeGroup)
        {
            return 
                placeGroup.GroupBy(x => x.VoiceWorkPlace)
                .OrderByDescending(x => x.Count())
                .FirstOrDefault();
        }
    }
}
