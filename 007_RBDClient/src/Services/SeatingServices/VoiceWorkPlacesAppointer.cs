/*
 * Builds a pool of voice places from a station's auditoriums and distributes exam participants
 * over that pool. The constructor fills the pool, and existing auditorium appointments pre-book
 * places in it. DistributePeople then runs ordinary participants first and special ones second,
 * each group limited to auditoriums of its own limit class. The read methods report the shared
 * pool after distribution: participants per auditorium, grouped place counts per auditorium and
 * exam, and the places in use.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices
{
    public class VoiceWorkPlacesAppointer
    {
        /// <summary>
        /// Grouping key for GetAuditoriumExams. One instance is produced per queue slot of an
        /// appointed place.
        /// </summary>
        private class AuditoriumExamId
        {
            public AuditoriumExamId(System.Guid auditoriumId, int examGlobalId, LimitPotencial limitPotencial)
            {
                AuditoriumId = auditoriumId;
                ExamGlobalId = examGlobalId;
                LimitPotencial = limitPotencial;
            }

            public System.Guid AuditoriumId { get; private set; }
            public int ExamGlobalId { get; private set; }
            public LimitPotencial LimitPotencial { get; set; }
        }

        /// <summary>
        /// Built once in the constructor. Every later call reads or changes the places in this one
        /// list.
        /// </summary>
        private readonly List<VoicePlaceEntity> _places;

        /// <summary>
        /// Rejects an empty collection with ApplicationException, and a null collection fails
        /// inside Any.
        /// </summary>
        public VoiceWorkPlacesAppointer(ICollection<StationAuditoriumEntity> auditoriums)
        {
            if (!auditoriums.Any())
                throw new System.ApplicationException("Нет аудиторий проведения");

            _places = GetValidVoicePlaces(auditoriums).ToList();
        }

        /// <summary>
        /// Each auditorium supplies its loaded places, or PlaceCountVoice new ones if none are
        /// loaded. If the auditorium has appointments, places are booked for them and every
        /// unbooked place is then dropped. Auditoriums without appointments keep all their places.
        /// </summary>
        private IEnumerable<VoicePlaceEntity> GetValidVoicePlaces(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            var places = new List<VoicePlaceEntity>();
            foreach (var auditorium in auditoriums)
            {
                var items = new List<VoicePlaceEntity>();
                if (auditorium.IsPlacesLoaded)
                {
                    var existingPlaces = auditorium.GetVoicePlaces();
                    items.AddRange(existingPlaces);
                }
                else
                {
                    for (var i = 0; i < auditorium.PlaceCountVoice; i++)
                        items.Add(new VoicePlaceEntity(auditorium));
                }

                if (auditorium.IsAppointmentAny)
                {
                    foreach (var appointment in auditorium.Appointments)
                    {
                        // The policy derives the number of places this appointment needs from its
                        // capacity and the auditorium's limit class.
                        var workPlaceCount = PreparationAuditoryVolumePolicy.GetWorkPlaceCount(appointment.Capacity,
                                                                                               auditorium.
                                                                                                   LimitPotencial);
                        // Only unbooked places are taken, so two appointments in one auditorium
                        // never share a place. If too few are free, Take returns fewer places and
                        // no error is raised.
                        var freePlaces = items.Where(x => !x.IsAppointed).Take(workPlaceCount).ToArray();
                        var participantQwont = appointment.SeatedParticipants;

                        foreach (var freePlace in freePlaces)
                        {
                            freePlace.AppointOnExam(appointment.ExamGlobalId);
                            // Seated participants fill each place until its available count
                            // reaches zero before moving on. With 5 seated and places holding 3
                            // each, the first place gets 3 and the second 2. Any count left after
                            // the last place is not carried further.
                            while (participantQwont > 0 && freePlace.GetVoiceExamAvailableCount() > 0)
                            {
                                freePlace.AddExam();
                                participantQwont--;
                            }
                        }
                    }
                    // Places never booked are removed only in auditoriums that have appointments.
                    items.RemoveAll(x => !x.IsAppointed);
                }
                places.AddRange(items);
            }
            
            return places;
        }

        /// <summary>
        /// The None pass runs before the Special pass. Both receive the same collection, and each
        /// filters it by its own class.
        /// </summary>
        public void DistributePeople(ICollection<IExamCapacity> people)
        {
            DistributePeople(people, LimitPotencial.None);
            DistributePeople(people, LimitPotencial.Special);
        }

        private void DistributePeople(IEnumerable<IExamCapacity> peolpeItems, LimitPotencial limitPotencial)
        {
            // Participants with any other LimitPotencial value are not distributed by either pass.
            var validPeolpeItems = peolpeItems.Where(x => x.LimitPotencial == limitPotencial).ToArray();
            if (validPeolpeItems.Any())
            {
                var preparationPlaces =
                    _places.Where(x => x.Auditorium.LimitPotencial == limitPotencial).ToArray();
                try
                {
                    VoiceAppointmentPolicy.DistributePlaces(preparationPlaces, validPeolpeItems);
                }
                catch (NotEnoughException)
                {
                    var message = string.Format("Недостаточно мест в аудиториях проведения{0}",
                                                limitPotencial == LimitPotencial.Special ? " (Специализированный)" : "");
                    throw new NotEnoughException(message);
                }
            }
        }

        public void FillVoicePlaces(IEnumerable<IExamCapacity> peopleOnExams)
        {
            // Unlike DistributePeople, this passes the whole pool with no limit-class filter.
            VoiceAppointmentPolicy.FillVoicePlaces(_places, peopleOnExams);
        }

        /// <summary>
        /// Sums Capacity over the booked places of one auditorium and returns 0 for an unknown id.
        /// </summary>
        public int GetParticipantQwontInAuditorium(System.Guid auditoriumId)
        {
            return _places.Where(x => x.Auditorium.AuditoriumId == auditoriumId).Where(x => x.IsAppointed).Sum(
                z => z.Capacity);
        }

        /// <summary>
        /// PlaceCount equals the number of booked places for the auditorium, exam and limit class,
        /// times the queue count. For example, 2 booked places for exam 10 in one auditorium with a
        /// queue count of 3 give PlaceCount 6.
        /// </summary>
        public List<AuditoriumExam> GetAuditoriumExams()
        {
            var items = GetAuditoriumExamId();
            return items.GroupBy(item => new {item.AuditoriumId,
                                                                                            item.ExamGlobalId, item.LimitPotencial}).Select(
                                                                                                gr => new AuditoriumExam
                                                                                                          {
                                                                                                              AuditoriumId
                                                                                                                  =
                                                                                                                  gr.Key.
                                                                                                                  AuditoriumId,
                                                                                                              ExamGlobalId
                                                                                                                  =
                                                                                                                  gr.Key.
                                                                                                                  ExamGlobalId,
                                                                                                              PlaceCount
                                                                                                                  =
                                                                                                                  gr.Count
                                                                                                                  (),
                                                                                                              LimitPotencial
                                                                                                                  =
                                                                                                                  gr.Key.
                                                                                                                  LimitPotencial
                                                                                                          }).ToList();
        }

        private IEnumerable<AuditoriumExamId> GetAuditoriumExamId()
        {
            // The method is lazy, so it reads _places when enumerated; here GroupBy enumerates it
            // at once.
            foreach (var place in _places.Where(x => x.IsAppointed))
            {
                var examId = place.ExamGlobalId;
                for (var i = 0;i < PreparationAuditoryVolumePolicy.GetVoiceQueueCount();i++)
                    yield return new AuditoriumExamId(place.Auditorium.AuditoriumId, examId,
                                                      place.Auditorium.LimitPotencial);
            }
        }

        /// <summary>
        /// Returns a new list of the pooled places whose IsEmpty is false.
        /// </summary>
        public List<VoicePlaceEntity> GetUsePlaces()
        {
            return _places.Where(x => !x.IsEmpty).ToList();
        }
    }
}
