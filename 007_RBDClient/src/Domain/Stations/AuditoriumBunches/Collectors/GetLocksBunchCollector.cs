/*
 * Gathers the lock flags that block a bunch and turns them into user-facing messages; both bunch
 * kinds go through a shared private overload, and the message collector reruns the lock collector
 * before describing each flag that is set.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches.AuditoriumBunchLocks;
using RBD.Client.Domain.Stations.Extensions;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors
{
    public class GetLocksBunchCollector : IAuditoriumBunchCollector<BunchLocks>
    {
        public BunchLocks Execute(AuditoriumBunch bunch)
        {
            return Execute((AuditoriumBunchBase)bunch);
        }

        public BunchLocks Execute(AuditoriumBunchSingleton bunch)
        {
            return Execute((AuditoriumBunchBase)bunch);
        }

        BunchLocks Execute(AuditoriumBunchBase bunch)
        {
            // Each of the three lock checks yields BunchLocks flags, which are combined with
            // bitwise OR, so every check runs and every raised lock is kept.
            return
                new IsNotAvailableAppointOnOtherExamBunchLock().IsLock(bunch) |
                new IsNotAvailableLimitPotentialBunchLock().IsLock(bunch) |
                new AuditoriumsSingnsInvalidBunchLock().IsLock(bunch);
        }
    }

    public class GetLockMessagesBunchCollector : IAuditoriumBunchCollector<IEnumerable<string>>
    {
        public IEnumerable<string> Execute(AuditoriumBunch bunch)
        {
            return Execute((AuditoriumBunchBase)bunch);
        }

        public IEnumerable<string> Execute(AuditoriumBunchSingleton bunch)
        {
            return Execute((AuditoriumBunchBase)bunch);
        }

        /// <summary>
        /// Runs lazily as an iterator: nothing is computed until enumerated, and messages come out
        /// in a fixed order of limit potential, then signs, then assignments to other exams.
        /// </summary>
        IEnumerable<string> Execute(AuditoriumBunchBase bunch)
        {
            var lockValue = bunch.Collect(new GetLocksBunchCollector());

            if (lockValue.ContainsFlag(BunchLocks.DifferentLimitPotential))
            {
                yield return BunchLocks.DifferentLimitPotential.GetDescription();
            }

            if (lockValue.ContainsFlag(BunchLocks.AuditoriumsSingnsInvalid))
            {
                yield return BunchLocks.AuditoriumsSingnsInvalid.GetDescription();
            }

            if (lockValue.ContainsFlag(BunchLocks.AppointOnOtherExam))
            {
                // For an other-exam lock, one message is produced per auditorium of the bunch that
                // has appointments, listing the subject names of its assigned exams joined by
                // commas.
                foreach (var auditorium in bunch.Collect(new BunchAuditoriumCollector()))
                {
                    if (!auditorium.IsAppointmentAny)
                        continue;

                    var namesOfExams =
                        auditorium.Appointments
                            .Select(x => DatExams.Find(x.ExamGlobalId).SubjectCode.SubjectCodeName).ToArray();

                    yield return string.Format(
                        "Аудитория №{0} назначена на экзамен {1}", auditorium.AuditoriumCode, string.Join(", ", namesOfExams));
                }
            }
        }
    }
}
