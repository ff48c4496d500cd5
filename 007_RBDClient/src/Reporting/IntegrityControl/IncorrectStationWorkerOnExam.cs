/*
 * Finds station workers placed at more than one station on the same exam date and reports their
 * names. A native SQL query, whose name-concatenation line depends on the configured connection
 * type, returns one full name per flagged worker, sorted by surname, name and second name. The
 * names are joined one per line into a message prefixed with their count, and the out flag reports
 * whether any were found.
 */
using System.Linq;
using System.Text;

using Castle.ActiveRecord.Queries;

using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class IncorrectStationWorkerOnExam
    {
        private static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        public static string Check(out bool haserror)
        {
            const string concAuto = "				SELECT t.Surname + ' ' + t.Name+ ' ' + t.SecondName AS FIO";
            const string concSql = "				SELECT t.Surname || ' ' || t.Name || ' ' || t.SecondName AS FIO";
            var conc = ConfigService.ConnectionType == ConnectionType.Mssql ? concAuto : concSql;

            // The innermost grouping yields one row per worker, date and station, and the next
            // grouping counts those rows per worker and date. A worker on date D at stations A and
            // B gives a count of 2 and is kept, while a single station gives 1 and is dropped.
            var q = new SimpleQuery<string>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(@"{0}
			from (
				select distinct t.Surname , t.Name , t.SecondName
				FROM (
					SELECT 
						e.ExamDate,
						sw.StationWorkerID,
						se.StationId,
						sw.Surname, 
						sw.Name, 
						sw.SecondName
					FROM rbd_StationWorkers sw 
					JOIN rbd_StationWorkerOnStation sws ON sw.StationWorkerID = sws.StationWorkerId
					JOIN rbd_StationWorkerOnExam swe ON sws.StationId = swe.StationId 
												AND sws.StationWorkerId = swe.StationWorkerId 
												AND sws.StationWorkerOnStationID = swe.StationWorkerOnStationID
					JOIN rbd_StationsExams se ON swe.StationsExamsID = se.StationsExamsID
					JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
					GROUP BY e.ExamDate, sw.StationWorkerID, sw.Surname, sw.Name, sw.SecondName,se.StationId
					) AS t
				GROUP BY t.ExamDate, t.StationWorkerID, t.Surname, t.Name, t.SecondName
				HAVING (COUNT(CAST(t.StationId AS VARCHAR(38))) > 1)
			) as t
			order BY t.Surname ,t.Name ,t.SecondName
            ", conc));

            var list = q.Execute();

            var sb = new StringBuilder();

            foreach (var item in list)
                sb.AppendLine(item);

            haserror = sb.Length > 0;

            // The count prefix is the number of rows returned, one per listed line.
            return haserror
                       ? string.Format(
                           "{1} - Количество работников назначенных в один день в разные ППЭ. Список работников:\n\r{0}",
                           sb, list.Length)
                       : "0 - Количество работников назначенных в один день в разные ППЭ.";
        }
    }
}
