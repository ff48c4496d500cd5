/*
 * Reserves a number of seats for a written exam inside an auditorium group. A regular group is
 * checked against its free seats, as counted by GetEmptyPlaceCountBunchCollector for the exam. A
 * singleton group with special seating accepts one seat at most, and only while it is empty.
 * Either way, an over-request throws before anything changes. Otherwise the exam's appointment is
 * found or created, and the count is added to it, so repeated reservations accumulate.
 */
using System;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class AuditoriumBunchPlaceReserver : IAuditoriumBunchAction
    {
        private readonly int _examGlobalId;
        private readonly int _voiceExamGlobalId;
        private readonly int _placeCount;

        public AuditoriumBunchPlaceReserver(int examGlobalId, int voiceExamGlobalId, int placeCount)
        {
            _examGlobalId = examGlobalId;
            _voiceExamGlobalId = voiceExamGlobalId;
            _placeCount = placeCount;
        }

        public void Execute(AuditoriumBunch bunch)
        {
            // Free seats are counted for this exam only; for example, requesting 5 when 3 are free
            // throws, and the appointments stay untouched.
            var emptyPlaceCount = bunch.Collect<int>(new GetEmptyPlaceCountBunchCollector(_examGlobalId));
            if (_placeCount > emptyPlaceCount)
            {
                var error = string.Format("Не удалось назначить {0} мест, в группе аудиторий '{1}' на экзамен {2} можно назначить {3} мест", _placeCount, bunch.GroupName, _examGlobalId,
                    emptyPlaceCount);
                throw new ApplicationException(error);
            }

            // The existing appointment is matched by written exam id alone; the voice exam id is
            // used only when a new appointment is created.
            var appoint = bunch.Appointments.FirstOrDefault(x => x.WrittenExamGlobalId == _examGlobalId);
            if (appoint == null)
            {
                appoint = new AuditoriumBunchAppoint(_examGlobalId, _voiceExamGlobalId);
                bunch.Appointments.Add(appoint);
            }

            // The count is added, not assigned, so two reservations of 2 leave PlaceCount at 4.
            appoint.PlaceCount += _placeCount;
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            const int auditoriaCapacity = 1;
            // The request fails if the group already holds anything or more than one seat is asked
            // for; a request for 0 seats passes the check.
            if (!bunch.IsEmpty || _placeCount > auditoriaCapacity)
            {
                var error = string.Format("Не удалось назначить {0} мест, в группе аудиторий '{1}' на экзамен {2}. В аудиторию с признаком спец. рассадки можно назначить только {3} место", _placeCount, bunch.GroupName, _examGlobalId,
                    auditoriaCapacity);
                throw new ApplicationException(error);
            }

            var appoint = bunch.Appointments.FirstOrDefault(x => x.WrittenExamGlobalId == _examGlobalId);
            if (appoint == null)
            {
                appoint = new AuditoriumBunchAppoint(_examGlobalId, _voiceExamGlobalId);
                bunch.Appointments.Add(appoint);
            }

            appoint.PlaceCount += _placeCount;
        }
    }
}
