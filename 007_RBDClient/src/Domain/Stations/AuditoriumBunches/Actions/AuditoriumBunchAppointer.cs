/*
 * Adds one exam appointment, carrying the exam and voice exam ids given at construction, to an
 * auditorium bunch, and throws ApplicationException if the bunch already holds one. A regular
 * bunch gets its place count from a collector run for the exam, while a singleton always gets 1.
 */
using System;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class AuditoriumBunchAppointer : IAuditoriumBunchAction
    {
        private readonly int _examGlobalId;
        private readonly int _voiceExamGlobalId;

        public AuditoriumBunchAppointer(int examGlobalId, int voiceExamGlobalId)
        {
            _examGlobalId = examGlobalId;
            _voiceExamGlobalId = voiceExamGlobalId;
        }

        public void Execute(AuditoriumBunch bunch)
        {
            // The count is collected before the emptiness check, so it is still gathered when the
            // call then throws.
            var placeCount = bunch.Collect(new GetEmptyPlaceCountBunchCollector(_examGlobalId));
            if (!bunch.IsEmpty)
            {
                var error = string.Format("Не удалось назначить группу аудиторий. Группа уже назначена");
                throw new ApplicationException(error);
            }

            var auditoriumBunchAppoint = new AuditoriumBunchAppoint(_examGlobalId, _voiceExamGlobalId) { PlaceCount = placeCount };
            bunch.Appointments.Add(auditoriumBunchAppoint);
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            // Any existing appointment blocks the singleton, whatever exam it belongs to.
            if (bunch.Appointments.Count != 0)
            {
                var error = string.Format("Не удалось назначить группу аудиторий. Группа уже назначена");
                throw new ApplicationException(error);
            }

            // The place count is fixed at 1 here instead of being collected.
            var auditoriumBunchAppoint = new AuditoriumBunchAppoint(_examGlobalId, _voiceExamGlobalId) { PlaceCount = 1};
            bunch.Appointments.Add(auditoriumBunchAppoint);
        }
    }
}
