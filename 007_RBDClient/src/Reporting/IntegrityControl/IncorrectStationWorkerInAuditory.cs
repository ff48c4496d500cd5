/*
 * Runs one integrity check over station-worker assignments. A native SQL query finds workers
 * assigned with position ID 2 to more than one exam on the same exam date and returns their full
 * names. The names become one report line prefixed with their count. The name-concatenation
 * fragment is picked per connection type before the query runs, and the out flag tells the caller
 * whether any names came back.
 */
using System.Text;

using Castle.ActiveRecord.Queries;

using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class IncorrectStationWorkerInAuditory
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
            const string concAuto = "					SELECT sw.Surname + ' ' + sw.Name + ' ' + sw.SecondName AS FIO";
            const string concSql = "					SELECT sw.Surname || ' ' || sw.Name || ' ' || sw.SecondName AS FIO";
            // MSSQL joins strings with +, while other connection types use ||; the chosen fragment
            // fills {0} as the query's SELECT line.
            var conc = ConfigService.ConnectionType == ConnectionType.Mssql ? concAuto : concSql;

            // The inner query groups by exam date and worker and keeps pairs with more than one
            // exam. The outer GROUP BY on the name parts returns one row per distinct full name,
            // so two flagged workers with identical names share one row.
            var q = new SimpleQuery<string>(typeof(RbdStationWorkers), QueryLanguage.Sql, string.Format(@"{0}
				FROM rbd_StationWorkers sw
				WHERE sw.StationWorkerID IN
				(
					SELECT sw.StationWorkerID
					FROM rbd_StationWorkers sw
					JOIN rbd_StationWorkerOnStation sws ON sw.StationWorkerID = sws.StationWorkerId
					JOIN rbd_StationWorkerOnExam swe ON sws.StationId = swe.StationId 
												AND sws.StationWorkerId = swe.StationWorkerId 
												AND sws.StationWorkerOnStationID = swe.StationWorkerOnStationID
					JOIN rbd_StationsExams se ON swe.StationsExamsID = se.StationsExamsID
					JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
					WHERE swe.SWorkerPositionID = 2
					GROUP BY e.ExamDate, sw.StationWorkerID, sw.Surname, sw.Name, sw.SecondName
					HAVING (COUNT(e.ExamGlobalID) > 1)
				)
				GROUP BY sw.Surname, sw.Name, sw.SecondName
				order BY sw.Surname ,sw.Name ,sw.SecondName
            ", conc));

            var list = q.Execute();

            var sb = new StringBuilder();

            foreach (var item in list)
                sb.AppendLine(item);

            // An empty result leaves the builder empty, so haserror is false and the zero-count
            // message is returned.
            haserror = sb.Length > 0;

            return haserror
                       ? string.Format(
                           "{1} - Количество организаторов в аудиториях назначенных в один день на несколько экзаменов. Список работников:\n\r{0}",
                           sb, list.Length)
                       : "0 - Количество организаторов в аудиториях назначенных в один день на несколько экзаменов.";
        }
    }
}
