/*
 * Runs an integrity check that finds station workers assigned to more than one position on the
 * same exam date at the same station, and returns a report text plus an error flag. One native SQL
 * query does the work, and the code then joins the returned full names into the message.
 */
using System.Text;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class IncorrectStationWorkerOnExamPosition
    {
        private static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        /// <summary>
        /// Контроль целостности. Работники, назначенные в один день в одно ППЭ на разные должности
        /// </summary>
        public static string Check(out bool haserror)
        {
            // The SQL string-concatenation operator differs by database: MSSQL uses + with a
            // literal space between the parts, and other connection types use ||, so the FIO
            // column is built with whichever one matches ConfigService.ConnectionType.
            var concatSymbol = ConfigService.ConnectionType == ConnectionType.Mssql ? " + ' ' + " : " || ";
            // The inner query yields one row per distinct exam date, worker, station and position,
            // limited to workers whose own WorkerPositionID is 2. Regrouping without the position
            // and keeping COUNT > 1 leaves only workers with two or more positions on one day at
            // one station, and DISTINCT lists each such person once however many days match.
            var sq = new SimpleQuery<string>(typeof (RbdStationWorkers),
                                               QueryLanguage.Sql,
                                               string.Format(@"SELECT t.Surname " + concatSymbol + @" t.Name " + concatSymbol + @" t.SecondName AS FIO
			from (
				select distinct t.Surname , t.Name , t.SecondName
				FROM (				
					SELECT 
						e.ExamDate,
						sw.StationWorkerID,
						se.StationId,
						swe.SWorkerPositionID,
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
					WHERE sw.WorkerPositionID = 2
					GROUP BY e.ExamDate, sw.StationWorkerID, se.StationId, sw.Surname, sw.Name, sw.SecondName, swe.SWorkerPositionID
				) t
				GROUP BY t.ExamDate, t.StationWorkerID,t.StationId, t.Surname, t.Name, t.SecondName
				HAVING (COUNT(t.ExamDate) > 1)
			) t
			order BY t.Surname ,t.Name ,t.SecondName
            "));
            var items = sq.Execute();
            var content = new StringBuilder();
            foreach (var item in items)
            {
                content.AppendLine(item);
            }
            // The flag is set when at least one name came back. Example: two names give "2 - ..."
            // followed by the two lines, and no rows give the fixed "0 - ..." text.
            haserror = content.Length > 0;
            return haserror
                       ? string.Format(
                           "{1} - Работники, назначенные в один день в одно ППЭ на разные должности. Список работников:\n\r{0}",
                           content, items.Length)
                       : "0 - Работники, назначенные в один день в одно ППЭ на разные должности.";
        }
    }
}
