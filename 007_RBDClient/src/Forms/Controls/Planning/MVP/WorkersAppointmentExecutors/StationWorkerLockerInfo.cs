/*
 * Keeps the station–worker locks for one exam date in a single static instance, which RbdStations
 * loads. The instance is reused while callers ask for the same date and rebuilt for a new date, so
 * only the last date's locks are held.
 */
using System;
using System.Linq;
using RBD.Client.Domain;
using System.Collections.Generic;

namespace RBD.Client.Forms.Controls.Planning.MVP.WorkersAppointmentExecutors
{
    public class StationWorkerLockerInfo
    {
        private static StationWorkerLockerInfo _instance;

        private List<RbdStations.StationWorkerLock> _locks;
        private DateTime _examDate;

        public static StationWorkerLockerInfo GetLocks(DateTime date)
        {
            // Asking for the same date again returns the cached list without reloading it.
            if (_instance == null || _instance.ExamDate != date)
            {
                _instance = new StationWorkerLockerInfo(date);
            }

            return _instance;
        }

        private StationWorkerLockerInfo(DateTime examDate)
        {
            ExamDate = examDate;
            Locks = RbdStations.GetStationWorkerLock(examDate.ToExamDateString()).ToList();
        }

        public bool IsLock(Guid stationId, Guid workerId)
        {
            // Searches the list linearly for a lock built from the same station and worker ids.
            return Locks.Contains(new RbdStations.StationWorkerLock(stationId, workerId));
        }

        private List<RbdStations.StationWorkerLock> Locks
        {
            get { return _locks; }
            set { _locks = value; }
        }

        private DateTime ExamDate
        {
            get { return _examDate; }
            set { _examDate = value; }
        }
    }
}
