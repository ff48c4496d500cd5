/*
 * Counts station-exam-auditory rows whose stationsexamsid has no matching rbd_stationsexams row.
 * Any such row sets haserror, and the count is returned in a message.
 */
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class BrokenStationExamAuditories
    {
        public static string Check(out bool haserror)
        {
            // The left join with "is null" keeps only rows without a parent. string.Format is
            // given no arguments and the text has no braces, so the SQL passes through unchanged.
            string sql = string.Format(
                @"
            SELECT
                count(distinct cast(sss.stationexamauditoryid as varchar(100)))
            FROM
                rbd_stationexamauditory  sss
                WHERE sss.stationexamauditoryid IN (
                SELECT sea.stationexamauditoryid  FROM
                rbd_stationexamauditory sea
                left join rbd_stationsexams se on se.stationsexamsid = sea.stationsexamsid
                where se.stationsexamsid is null)");

            var query = new ScalarQuery<int>(typeof(RbdStationExamAuditory), QueryLanguage.Sql, sql);
            var result = query.Execute();
            
            // A count of zero clears the flag, and any positive count sets it.
            haserror = result > 0;
            return string.Format("{0} - количество некорректных назначений аудиторий на экзамены", result);
        }
    }
}
