/*
 * Answers whether a station worker is on holiday on a date, using a per-worker dictionary of
 * holiday rows that Fill builds from WorkerHolidaysQuery and time-stamps. A worker with no rows is
 * never on holiday.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.StationWorkers;

namespace RBD.Client.Services.Lockers.StationWorkers
{
    public class LockerWorkerHolidays : LockerBase
    {
        private Dictionary<Guid, WorkerHolidayEntity[]> _workerHolidays;
        private DateTime _lastLoadTime;
        protected override void Fill()
        {
            _workerHolidays = new WorkerHolidaysQuery().Execute().GroupBy(x => x.StationWorkerId)
                .ToDictionary(x => x.Key, x => x.ToArray());
            _lastLoadTime = DateTime.Now;
        }

        private bool IsWorkerInHolidayInternal(Guid workerId, DateTime examDate)
        {
            // Once the data is more than ten minutes old (for example, loaded at 12:00 and asked
            // at 12:11), Clear runs before Check.
            if (_lastLoadTime.AddMinutes(10) < DateTime.Now) Clear();
            Check();
            if (_workerHolidays.ContainsKey(workerId))
            {
                var workerHolidays = _workerHolidays[workerId];
                // Both bounds are inclusive, so a holiday from the 3rd to the 5th covers an exam
                // on the 5th.
                return workerHolidays
                    .Where(x => x.DateFrom <= examDate)
                    .Where(x => x.DateTo >= examDate)
                    .Any();
            }
            return false;
        }

        public bool IsWorkerInHoliday(Guid workerId, DateTime examDate)
        {
            return IsWorkerInHolidayInternal(workerId, examDate);
        }

        public bool IsWorkerInHoliday(Guid workerId, String examDate)
        {
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read.
            return IsWorkerInHolidayInternal(workerId, Convert.ToDateTime(examDate));
        }     
    }
}
