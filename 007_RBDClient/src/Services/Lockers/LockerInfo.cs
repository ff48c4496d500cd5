/*
 * Builds a readable, multi-line explanation of why a participant, a station worker card or a
 * station cannot be deleted or changed. GetLockMessage picks a builder by the item's runtime type.
 * Each builder asks the ILocker service for a series of lock results and appends a labelled line
 * with the lock's description for each one that AsBool reports as set. The result is an empty
 * string when nothing is locked, or when the item is null or of another type.
 */
using System.Text;
using RBD.Client.Services.Lockers;
using RBD.Client.Services.Lockers.Participants;
using RBD.Client.Services.Lockers.StationWorkers;
using RBD.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using RBD.Client.Services.Lockers.Stations;
using RBD.Client.Common.Entity;

namespace RBD.Client.Services.Lockers
{
    internal static class LockerInfo
    {
       
        /// <summary>
        /// The type tests run in the order shown and the first match wins; null fails every `is`
        /// test and falls through to the empty string.
        /// </summary>
        public static string GetLockMessage(object item)
        {
            if (item is RbdParticipants) return ParticipantLocksMessage(item as RbdParticipants);
            if (item is PPEWorkerCardEntity) return PPEWorkerLocksMessage(item as PPEWorkerCardEntity);
            if (item is StationsEntity) return PPELocksMessage(item as StationsEntity);
            return string.Empty;
        }

        private static string ParticipantLocksMessage(RbdParticipants participant)
        {
            LockType locked;

            StringBuilder result = new StringBuilder();

            // Each check follows the same pattern: fetch a LockType, and only if it is set, append
            // a label and its description on their own line. For example, a participant locked
            // only for change yields the single line "Изменение заблокировано: " followed by that
            // lock's description.
            locked = Locker.GetParticipantLocksToDelete(participant.Id);
            if (locked.AsBool())
            {
                result.Append("Удаление заблокировано: ");
                result.AppendLine (locked.GetDescription());
            }

            locked = Locker.GetParticipantLocksToChange(participant.Id);
            if (locked.AsBool())
            {
                result.Append("Изменение заблокировано: ");
                result.AppendLine(locked.GetDescription());
            }

            locked = Locker.GetParticipantSubjectsLocksToChange(participant.Id);
            if (locked.AsBool())
            {
                result.Append("Заблокировано 'Предметы препод. по сокращенной программе': ");
                result.AppendLine(locked.GetDescription());
            }

            locked = Locker.GetParticipantProfSubjectsLocksToChange(participant.Id);
            if (locked.AsBool())
            {
                result.Append("Заблокировано 'Профильные предметы': ");
                result.AppendLine(locked.GetDescription());
            }

            // The blanks check takes precedence: when blanks exist, the exam-results line is never
            // added, so at most one of these two lines appears.
            if (Locker.IsParticipantHasBlanks(participant.Id)) result.AppendLine("Наличие бланков регистрации у участника");
            else if (Locker.IsParticipantLockedToChange(participant.Id).AsBool()) result.AppendLine("Наличие результатов по экзамену");

            // Apart from the lock checks, a participant whose DeleteType is AddFsba gets that
            // value's description as an extra line.
            if (participant.DeleteType == DeleteType.AddFsba)
            {
                result.AppendLine(DeleteType.AddFsba.GetDescription());
            }

            return result.ToString();
        }

        private static string PPEWorkerLocksMessage(PPEWorkerCardEntity worker)
        {
            LockType locked;

            StringBuilder result = new StringBuilder();

            // Worker cards get only the delete and change checks, with the same labels as
            // participants.
            locked = Locker.GetStationWorkerLocksToDelete(worker.Id);
            if (locked.AsBool())
            {
                result.Append("Удаление заблокировано: ");
                result.AppendLine(locked.GetDescription());
            }

            locked = Locker.GetStationWorkerLocksToChange(worker.Id);
            if (locked.AsBool())
            {
                result.Append("Изменение заблокировано: ");
                result.AppendLine(locked.GetDescription());
            }

            return result.ToString();
        }

        private static string PPELocksMessage(StationsEntity station)
        {
            LockType locked;

            StringBuilder result = new StringBuilder();

            locked = Locker.GetStationLocks(station.Id);
            if (locked.AsBool())
            {
                result.Append("Удаление заблокировано: ");
                result.AppendLine(locked.GetDescription());
            }

            locked = Locker.GetStationLocksToChange(station.Id);
            if (locked.AsBool())
            {
                result.Append("Изменение заблокировано: ");
                result.AppendLine(locked.GetDescription());
            }

            // Stations add a third check, specific to code changes, on top of the delete and
            // change checks.
            locked = Locker.GetStationCodeLocksToChange(station.Id);
            if (locked.AsBool())
            {
                result.Append("Изменение кода заблокировано: ");
                result.AppendLine(locked.GetDescription());
            }

            return result.ToString();
        }

        /// <summary>
        /// The service is resolved from the container on every access, so each builder makes one
        /// resolution per check instead of caching it.
        /// </summary>
        private static ILocker Locker
        {
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }

    }
}
