/*
 * Reports station exams that lack a worker in a position held by someone at the same station on
 * the same exam date. Check runs one SQL query whose rows are mapped into NotAppointWorker
 * objects, counts them and appends their text to the message.
 */
using System.Linq;
using Castle.ActiveRecord.Queries;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class NotWorkersAppoint
    {
        #region Methods (1) 

        // Public Methods (1) 

        public static string Check(out bool haserror)
        {
            // Subquery v lists distinct (worker, station, date, position) assignments for position
            // IDs 1, 3, 5 and 7, and each station exam at that station on that date is paired with
            // them. The left join then looks for any assignment of the same position in that exam,
            // and rows without one are reported with the worker taken from v. For example, worker
            // A in position 3 in one exam, and a second exam at the station that day with nobody
            // in position 3, gives one row.
            var notAppointWorkerQuery = new SimpleQuery<NotAppointWorker>(typeof(Domain.RbdStations), QueryLanguage.Sql
                , @"SELECT e.ExamDate, s.SubjectName, pos.SWorkerPositionName, st.StationCode, 
                    sw.Surname, sw.Name, sw.SecondName
                FROM rbd_StationsExams se
                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                JOIN dat_Subjects s ON s.SubjectCode = e.SubjectCode
                JOIN rbd_Stations st ON st.StationID = se.StationID
                JOIN (SELECT swoe.StationWorkerId, swoe.StationId, e.ExamDate, swoe.SWorkerPositionID
                    FROM rbd_StationWorkerOnExam swoe
                    JOIN rbd_StationsExams se ON se.StationsExamsID = swoe.StationsExamsID
                    JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                    WHERE swoe.SWorkerPositionID IN (1, 3, 5, 7)
                    GROUP BY swoe.StationWorkerId, swoe.StationId, e.ExamDate, swoe.SWorkerPositionID) v ON v.StationId = se.StationID
																				                    AND v.ExamDate = e.ExamDate
                LEFT JOIN rbd_StationWorkerOnExam swoe ON swoe.StationsExamsID = se.StationsExamsID
		                    AND swoe.SWorkerPositionID = v.SWorkerPositionID
                JOIN rbdc_SWorkerPositions pos ON pos.SWorkerPositionID = v.SWorkerPositionID
                JOIN rbd_StationWorkers sw ON sw.StationWorkerID = v.StationWorkerId
                WHERE swoe.StationWorkerOnExamID IS null");
            notAppointWorkerQuery.SetResultTransformer(global::NHibernate.Transform.Transformers.AliasToBean(typeof(NotAppointWorker)));
            var containers = notAppointWorkerQuery.Execute();

            haserror = containers.Length > 0;
            var result = string.Format("{0} - Количество недостающих назначений работников.", containers.Length);
            // The list follows the count sentence directly, with the items separated by "\n".
            if (haserror)
                result += string.Join("\n", containers.Select(x => x.ToString()).ToArray());
            return result;
        }
        #endregion Methods 

        /// <summary>
        /// The property names must match the query's column aliases for AliasToBean to fill them.
        /// </summary>
        private class NotAppointWorker
        {            
            public string ExamDate { get; set; }
            public string SubjectName { get; set; }
            public string SWorkerPositionName { get; set; }
            public int StationCode { get; set; }
            public string Surname { get; set; }
            public string Name { get; set; }
            public string SecondName { get; set; }

            public override string  ToString()
            {
                return string.Format("{0} {1} {2} {3} {4} {5} {6}", ExamDate, SubjectName, SWorkerPositionName, StationCode, Surname, Name, SecondName);
            }
        }
    }
}
