/*
 * Gives each participant at a voice workplace a place in a preparation auditorium with the same
 * exam. It tries a fixed chain of search strategies and throws when all of them fail. Each seat
 * records a pair of (preparation auditorium, voice auditorium) in _auditoriumLinks. Later
 * participants from the same voice auditorium are then steered to the same preparation auditorium
 * while it still has room. The place list and the links are fields, so they carry over between
 * Seat calls on one instance. SeatParticipant changes the places, which changes their IsEmpty
 * state for the searches that follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class PreparaionSeatManager2016 : IPreparaionSeatManager
    {
        private readonly List<PlaceAppointEntity> _preparationPlaces;
        /// <summary>
        /// When true, candidates are matched only by exam and LimitPotencial is ignored.
        /// </summary>
        private readonly bool _ignoreLimitPotential;

        /// <summary>
        /// Pairs are stored as (preparation auditorium id, voice auditorium id), and
        /// TryFindNextParticipant looks them up in the same order.
        /// </summary>
        private readonly HashSet<RBD.Client.Common.Entity.Tuple<Guid, Guid>> _auditoriumLinks; //Хранит данные о том, подготовительная аудитория, voice аудитория

        public PreparaionSeatManager2016(IEnumerable<PlaceAppointEntity> preparationPlaces, bool ignoreLimitPotential)
        {
            _ignoreLimitPotential = ignoreLimitPotential;
            _preparationPlaces = new List<PlaceAppointEntity>(preparationPlaces);

            _auditoriumLinks = new HashSet<RBD.Client.Common.Entity.Tuple<Guid, Guid>>();
        }

        public void Seat(ICollection<PlaceAppointEntity> voicePlaces, int[] auditoriumExamIds)
        {
            // Starts as the total number of voice places and drops by one after each seat, so it
            // always holds how many remain to be seated. That count is the minimum free room
            // required by the mixed-auditorium and select-auditorium searches.
            var placesCount = voicePlaces.Count();

            // Groups by workplace. Workplaces whose auditorium has more appointed exams come
            // first, with ties broken by the larger group.
            var orderedVoicePlaceList = voicePlaces.GroupBy(x => x.VoiceWorkPlace).OrderByDescending(x => x.Key.Auditorium.AppointmentExamGlobalIds.Count()).ThenByDescending(x => x.Count());

            foreach (var voicePlaceGroup in orderedVoicePlaceList)
            {
                //Рассаживаем участников по порядку
                var orderedParticipants = voicePlaceGroup.OrderByDescending(x => x.Queue);

                // Within a group, participants are taken in descending Queue order.
                foreach (var voicePlace in orderedParticipants)
                {
                    // Candidates include occupied places; each search applies its own IsEmpty
                    // checks.
                    var availablePlaces =
                        _preparationPlaces.Where(x => x.ExamGlobalId == voicePlace.ExamGlobalId);

                    if (!_ignoreLimitPotential)
                    {
                        availablePlaces = availablePlaces.Where(x => x.LimitPotencial == voicePlace.LimitPotencial);
                    }

                    // The candidates are materialised once so that every fallback search works on
                    // the same list without re-running the Where.
                    var enumerable1 = availablePlaces as IList<PlaceAppointEntity> ?? availablePlaces.ToList();

                    // The fallbacks run in this order: an already linked auditorium, then an
                    // auditorium with the same exam set (only when more than one exam id is
                    // given), then a free auditorium large enough, then any partly filled one,
                    // then the one with the most free places.
                    var place = TryFindNextParticipant(enumerable1, voicePlace.VoiceWorkPlace.Auditorium.AuditoriumId);
                    
                    if (place == null)
                    {
                        if (auditoriumExamIds.Count() > 1)
                        {
                            place = TryFindPlaceMixAuditorium(enumerable1, auditoriumExamIds, placesCount);
                        }
                    }
                    if (place == null)
                    {
                        place = TryFindWithSelectAuditorium(enumerable1, placesCount);
                    }
                    if (place == null)
                    {
                        place = TryFindOtherParticipants(enumerable1);
                    }
                    if (place == null)
                    {
                        place = TryFindBiggerAuditorium(enumerable1);
                    }
                    if (place == null)
                    {
                        // Reached only when no candidate place for this exam (and limit, if
                        // checked) is still empty.
                        throw new ApplicationException("Не удается рассадить участников в аудитории подготовки, не хватает мест");
                    }

                    place.SeatParticipant(voicePlace.Participant);
                    placesCount--;
                    // Records the pairing so the next participant from this voice auditorium is
                    // found by TryFindNextParticipant.
                    _auditoriumLinks.Add(new RBD.Client.Common.Entity.Tuple<Guid, Guid>(place.VoiceWorkPlace.Auditorium.AuditoriumId, voicePlace.VoiceWorkPlace.Auditorium.AuditoriumId));
                }
            }
        }

        #region Ищем свободное место
        /// <summary>
        /// Ищем свободное место, в аудиторию у которой уже есть сформированая связка
        /// </summary>
        private PlaceAppointEntity TryFindNextParticipant(IEnumerable<PlaceAppointEntity> places, Guid voiceAuditoriumId)
        {
            // An auditorium qualifies only if it is partly filled, with at least one occupied and
            // one empty place, and is linked to this voice auditorium. The first empty place of
            // the first such group is returned.
            var auditoriums = places.GroupBy(x => x.AuditoriumId).ToArray();

            foreach (var auditorium in auditoriums)
            {
                if (auditorium.Any(x => x.IsEmpty == false))
                {
                    if (auditorium.Any(x => x.IsEmpty == true))
                    {
                        if (_auditoriumLinks.Contains(new RBD.Client.Common.Entity.Tuple<Guid, Guid>(auditorium.Key, voiceAuditoriumId)))
                            return auditorium.First(x => x.IsEmpty);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Ищем свободное место в аудитории с тем же набором экзаменов, где хватает свободных мест
        /// </summary>
        private PlaceAppointEntity TryFindPlaceMixAuditorium(IEnumerable<PlaceAppointEntity> places, int[] auditoriumExams, int participantCount)
        {
            // Groups of empty places are sorted by size, smallest first, so the tightest fit is
            // tried first. With 5 still to seat and groups of 4, 6 and 9 free places, 4 is skipped
            // and 6 is checked first.
            var auditoriums = places.Where(x => x.IsEmpty)
               .GroupBy(x => x.AuditoriumId).OrderBy(x => x.Count()).ToArray();

            foreach (var auditorium in auditoriums)
            {
                if (auditorium.Count() < participantCount) continue;

                var firstPlace = auditorium.First();

                // The exam set is read from the first place's auditorium and compared with the ids
                // passed to Seat.
                if (firstPlace.VoiceWorkPlace.Auditorium.AppointmentExamGlobalIds.IsCollectionsEquals(auditoriumExams))
                {
                    return firstPlace;
                }
            }

            return null;
        }

        /// <summary>
        /// Ищем свободную аудиторию нужного размера
        /// </summary>
        private PlaceAppointEntity TryFindWithSelectAuditorium(IEnumerable<PlaceAppointEntity> places, int participantCount)
        {
            var auditoriums = places.Where(x => x.IsEmpty)
                .GroupBy(x => x.AuditoriumId).ToArray();

            // Unlike the mixed search, this takes the first group in grouping order that fits, not
            // the smallest.
            var group = auditoriums.FirstOrDefault(x => x.Count() >= participantCount);

            if (group != null)
            {
                return group.First();
            }

            return null;
        }

        /// <summary>
        /// Ищем свободное место в аудитории, где уже сидят участники
        /// </summary>
        private PlaceAppointEntity TryFindOtherParticipants(IEnumerable<PlaceAppointEntity> places)
        {
            // Ignores the links, and takes the first empty place in the first partly filled
            // auditorium.
            var auditoriums = places.GroupBy(x => x.AuditoriumId).ToArray();

            foreach (var auditorium in auditoriums)
            {
                if (auditorium.Any(x => x.IsEmpty == false))
                {
                    if (auditorium.Any(x => x.IsEmpty == true))
                    {
                        return auditorium.First(x => x.IsEmpty);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Ищем свободное место в самой большой аудитории
        /// </summary>
        private PlaceAppointEntity TryFindBiggerAuditorium(IEnumerable<PlaceAppointEntity> places)
        {
            // As the last resort, it picks the group with the most empty places, and returns null
            // when no empty place exists.
            var auditoriums = places.Where(x => x.IsEmpty == true).GroupBy(x => x.AuditoriumId).ToArray();

            if (!auditoriums.Any()) return null;

            return auditoriums.OrderByDescending(x => x.Count()).First().First();
        }
        #endregion
    }
}
