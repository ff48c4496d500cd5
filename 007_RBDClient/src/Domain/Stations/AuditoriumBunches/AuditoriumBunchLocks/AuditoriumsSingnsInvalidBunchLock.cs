/*
 * Locks a bunch whose auditoriums lack the exam-form flags their roles need: the preparation
 * auditorium must allow written, voice auditoriums must allow voice, and a written auditorium must
 * not allow voice.
 */
using RBD.Client.Domain.Stations.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.AuditoriumBunchLocks
{
    internal class AuditoriumsSingnsInvalidBunchLock : IAuditoriumBunchLock 
    {
        #region IAuditoriumBunchLock Members

        /// <summary>
        /// Overloads are picked at compile time, so the runtime type is tested to reach the right
        /// check; any other bunch type is never locked.
        /// </summary>
        public Extensions.BunchLocks IsLock(AuditoriumBunchBase bunch)
        {
            if (bunch is AuditoriumBunch)
            {
                return IsLock(bunch as AuditoriumBunch);
            }
            else if (bunch is AuditoriumBunchSingleton)
            {
                return IsLock(bunch as AuditoriumBunchSingleton);
            }
            else
            {
                return BunchLocks.None;
            }
        }

        public Extensions.BunchLocks IsLock(AuditoriumBunch bunch)
        {
            if (!bunch.PreparationAuditorium.ExamForm.ContainsFlag(ExamForm.Written))
                return BunchLocks.AuditoriumsSingnsInvalid;

            // The written auditorium is checked only when the bunch has one.
            if (bunch.WithWritten)
            {
                if (bunch.WrittenAuditorium.ExamForm.ContainsFlag(ExamForm.Voice))
                    return BunchLocks.AuditoriumsSingnsInvalid;
            }

            foreach (var auditorium in bunch.VoiceAuditoriums)
            {
                if (!auditorium.ExamForm.ContainsFlag(ExamForm.Voice))
                    return BunchLocks.AuditoriumsSingnsInvalid;
            }

            return BunchLocks.None;
        }

        public Extensions.BunchLocks IsLock(AuditoriumBunchSingleton bunch)
        {
            // A lone auditorium serves the voice exam, so it must carry the voice flag.
            if (!bunch.Auditorium.ExamForm.ContainsFlag(ExamForm.Voice))
                return BunchLocks.AuditoriumsSingnsInvalid;

            return BunchLocks.None;
        }

        #endregion
    }
}
