/*
 * Caches which station workers are tied to exam dates, whether by an auditorium assignment, by
 * working a station-exam that has seated participants, or by a station lock, and answers lookups
 * against those caches. Fill runs three SQL queries. Each lookup that sees the inherited Reset
 * flag set refills first and then clears the flag. Dates are held as strings, so date arguments
 * must match the stored form exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;

namespace RBD.Client.Services.Lockers
{
    using RBD.Client.Common.Entity;

    public class LockerWorker : LockerBase      
    {
        /// <summary>
        /// Worker/date pairs from station-exams with LockOnStation = 1; starts as an empty array so
        /// lookups return false before any fill.
        /// </summary>
        private Tuple<Guid, string>[] WorkersExport = new Tuple<Guid, string>[0];
        private readonly HashSet<Tuple<Guid, string>> WorkersDate = new HashSet<Tuple<Guid, string>>();
        /// <summary>
        /// Maps an exam date to the workers at station-exams that have seated participants; null
        /// until the first Fill.
        /// </summary>
        private Dictionary<string, Guid[]> WorkersOnStation;

        protected override void Fill()
        {
            SimpleQuery<Tuple<Guid, string>> q = new SimpleQuery<Tuple<Guid, string>>(typeof(RbdStationWorkers), QueryLanguage.Sql, @"SELECT StationWorkerId as X1, ExamDate as X2
                                        FROM rbd_StationWorkerOnExam sw
                                        JOIN rbd_StationsExams se ON se.StationsExamsID = sw.StationsExamsID
                                        JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                                        WHERE se.LockOnStation = 1");
            // Columns aliased X1 and X2 are copied onto the tuple's X1 and X2 properties.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<Guid, string>)));
            WorkersExport = q.Execute();

            // Cleared first so a refill replaces the auditorium assignments instead of piling onto
            // them.
            WorkersDate.Clear();
            q = new SimpleQuery<Tuple<Guid, string>>(typeof(RbdStationWorkers), QueryLanguage.Sql, @"SELECT StationWorkerId as X1, ExamDate as X2
                FROM rbd_StationWorkerOnExam sw
                JOIN rbd_StationsExams se ON se.StationsExamsID = sw.StationsExamsID
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE AuditoriumID IS NOT NULL");
            q.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<Guid, string>)));
            var y = q.Execute();
            WorkersDate.UnionWith(y);

            // The inner join to the seat table keeps only station-exams with at least one seated
            // participant; GROUP BY yields each date/worker pair once.
            SimpleQuery<Tuple<string, Guid>> q2 = new SimpleQuery<Tuple<string, Guid>>(typeof(RbdStationWorkers), QueryLanguage.Sql, @"SELECT e.ExamDate AS X1, StationWorkerId AS X2
                                FROM rbd_StationWorkerOnExam sw
                                JOIN rbd_StationsExams se ON se.StationsExamsID = sw.StationsExamsID
                                JOIN rbd_ParticipantsExamPStation pp ON pp.StationsExamsID = se.StationsExamsID
                                JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
                                GROUP BY e.ExamDate, StationWorkerId");
            q2.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<string, Guid>)));
            var res = q2.Execute();
            // Groups rows by date, so (d1,w1), (d1,w2), (d2,w1) become {d1: [w1, w2], d2: [w1]};
            // each distinct date rescans all rows.
            WorkersOnStation = res.Select(x => x.X1).Distinct().ToDictionary(x => x, y => res.Where(z => z.X1 == y).Select(z => z.X2).ToArray());
        }

        #region  is?        
        public bool IsWorkerInSeat(Guid workerId)
        {
            if (Reset)
            {
                Fill();
                Reset = false;
            }


            // An auditorium assignment on any date is checked first, then a station-exam with
            // seated participants on any date.
            if (WorkersDate.Any(x => x.X1 == workerId))
            {
                return true;
            }
            else if (WorkersOnStation.Values.Any(x => x.Contains(workerId)))
            {
                return true;
            }
            return false;
        }

        public bool IsWorkerInSeat(Guid workerId, string date)
        {
            if (Reset)
            {
                Fill();
                Reset = false;
            }

            // Both checks need the date string to match the stored ExamDate exactly; the
            // ContainsKey test below avoids a KeyNotFoundException for dates with no seated
            // station.
            if (WorkersDate.Any(x => x.X1 == workerId && x.X2 == date))
            {
                return true;
            }
            else if (WorkersOnStation.ContainsKey(date) && WorkersOnStation[date].Contains(workerId))
	        {
			  return true;
	        }
            return false;
        }

        public bool IsWorkerExportLock(Guid workerId)
        {
            if (Reset)
            {
                Fill();
                Reset = false;
            }

            return WorkersExport.Any(x => x.X1 == workerId);
        }

        public bool IsWorkerExportLock(Guid workerId, DateTime date)
        {
            if (Reset)
            {
                Fill();
                Reset = false;
            }

            // ToExamDateString turns the DateTime into the stored form before the exact string
            // comparison.
            return WorkersExport.Any(x => x.X1 == workerId && x.X2 == date.ToExamDateString());
        }
        #endregion

        public override void Clear()
        {
            base.Clear();
            // WorkersOnStation is null until Fill first runs, hence the check; WorkersExport gets
            // a fresh empty array rather than null so Any still works.
            if (WorkersOnStation != null)
                WorkersOnStation.Clear();
            WorkersDate.Clear();
            WorkersExport = new Tuple<Guid, string>[0];
        }

    }
}
