/*
 * Assigns exam participants to room bunches of a station. The manager keeps the bunches ordered by
 * Priority and runs a lazy search in which the selectors take turns picking bunches of the
 * requested potential limit until their free places for the exam cover the request, removing each
 * pick from the pool. ReservePlaces then reserves one place at a time in the picked bunch that has
 * free space and the fewest places already reserved for the exam, spreading participants evenly.
 * Both steps throw NoPlacesException when no bunch can be found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;
using RBD.Client.Domain.Stations.AuditoriumBunches.VoiceAuditoriumSelectors;
using RBD.Client.Domain.Stations.StationEntityActions.Exceptions;
using RBD.Common.Enums;


namespace RBD.Client.Domain.Stations.AuditoriumBunches
{
    public class AuditoriumBunchManager
    {
        private readonly IAuditoriumBunchSelectors[] _selectors;//список фильтров
        private readonly List<AuditoriumBunchBase> _auditoriumBunches;//список связок или обычных аудиторий
        public AuditoriumBunchManager(IEnumerable<AuditoriumBunchBase> auditoriumBunches, IAuditoriumBunchSelectors[] selectors)
        {
            // At least one selector is required; with none, the while loop in FindBunches would
            // never end once placeCount is positive.
            if (selectors == null || !selectors.Any())
            {
                throw new ApplicationException("AuditoriumBunchManager: Нет селекторов аудиторий");    
            }
            _selectors = selectors;
            // OrderBy is stable, so bunches with equal Priority keep their input order, and
            // selectors see candidates in this order.
            _auditoriumBunches = new List<AuditoriumBunchBase>(auditoriumBunches.OrderBy(x => x.Priority));
        }
        
        /// <summary>
        /// Найти место в аудиториях
        /// </summary>
        /// <param name="examGlobalId"></param>
        /// <param name="placeCount"></param>
        /// <param name="limitPotencial"></param>
        /// <returns>Возвращает список аудиторий</returns>
        private IEnumerable<AuditoriumBunchBase> FindBunches(int examGlobalId, int placeCount, LimitPotencial limitPotencial)
        {
            var auditoriumBunches = 
                _auditoriumBunches
                    .Where(x => x.LimitPotencial == limitPotencial)
                    .ToList();

            // Selectors are tried in turn, restarting from the first while places remain; e.g. a
            // request of 30 where the first selector returns a bunch with 20 free places and the
            // second one with 12 leaves -2, so the search stops after two bunches.
            while (placeCount > 0)
            {
                foreach (var selector in _selectors)
                {
                    var auditoriumBunch = selector.FindBunch(auditoriumBunches, examGlobalId);
                    
                    // When any selector finds nothing before enough places are found, the whole
                    // search fails.
                    if (auditoriumBunch == null)
                    {
                        throw new NoPlacesException(new NoPlaceEntity
                        {
                            ExamGlobalId = examGlobalId,
                            PlaceCount = placeCount,
                            LimitPotencial = limitPotencial
                        });
                    }

                    int reserved = auditoriumBunch.Collect(new GetEmptyPlaceCountBunchCollector(examGlobalId));

                    yield return auditoriumBunch;//в выбор попадают полностью свободные аудитории и те, которые имеют резерв для выбранного предмета


                    placeCount -= reserved;//из выбранного числа списывается зарезервированное количество
                    auditoriumBunches.Remove(auditoriumBunch);//аудиторию убирают из выдачи
                    if (placeCount <= 0)
                    {
                        break;
                    }

                }//цикл по фильтрам
            }
        }

        /// <summary>
        /// Резервирование места в аудиториях
        /// </summary>
        /// <param name="participantCount"></param>
        /// <returns>Возвращает список аудиторий</returns>
        public IEnumerable<AuditoriumBunchBase> ReservePlaces(ExamParticipantCount participantCount)
        {
            return ReservePlaces(participantCount.ExamGlobalId, participantCount.ParticipantCount, participantCount.LimitPotencial);
        }

        /// <summary>
        /// Резервирование места в аудиториях
        /// </summary>
        /// <param name="voiceExamGlobalId"></param>
        /// <param name="placeCount"></param>
        /// <param name="limitPotencial"></param>
        /// <returns>Возвращает список аудиторий</returns>
        public IEnumerable<AuditoriumBunchBase> ReservePlaces(int voiceExamGlobalId, int placeCount, LimitPotencial limitPotencial)
        {
            // ToArray runs the whole search before any place is reserved, so a NoPlacesException
            // from it comes first; as this method is an iterator, that happens only once the
            // caller starts enumerating.
            var bunches = FindBunches(voiceExamGlobalId, placeCount, limitPotencial).ToArray();

            // The written exam paired with the requested oral exam; its id goes to the reserver
            // together with the oral exam id.
            var voiceExam = DatExams.Find(voiceExamGlobalId).TryFindWrittenExam();
            if (voiceExam == null)
            {
                throw new ApplicationException("Не найден письменный экзамен");
            }
            while (placeCount > 0)
            {
                // Among bunches with free places for the exam, the one with the fewest places
                // already reserved wins; e.g. with 1 and 3 reserved the first gets places until it
                // reaches 3, then they alternate, ties going to the earlier candidate.
                var bunch = bunches
                    .Where(x => x.Collect(new GetEmptyPlaceCountBunchCollector(voiceExamGlobalId)) > 0)
                    .OrderBy(x => x.Collect(new GetReservedPlaceOnExamBunchCollector(voiceExamGlobalId)))
                    .FirstOrDefault();

                if (bunch == null)
                {
                    throw new NoPlacesException(new NoPlaceEntity
                    {
                        ExamGlobalId = voiceExamGlobalId,
                        PlaceCount = placeCount,
                        LimitPotencial = limitPotencial,
                    });
                }

                bunch.Execute(new AuditoriumBunchPlaceReserver(voiceExam.ExamGlobalID, voiceExamGlobalId, 1));
                placeCount--;

                

                // The same bunch is yielded once for every place reserved in it, so callers get
                // one entry per participant and may see a bunch many times.
                yield return bunch;

            }
        }
    }
}
