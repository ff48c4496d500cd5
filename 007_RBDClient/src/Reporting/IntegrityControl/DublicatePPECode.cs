/*
 * Lists the station codes shared by two or more non-deleted stations. haserror is set when any are
 * found, and the codes are added to a message.
 */
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class DublicatePPECode
    {
        public static string Check(out bool haserror)
        {
            string sql = @"SELECT CAST(StationCode AS VARCHAR(10))
                FROM rbd_Stations
                WHERE DeleteType = 0
                GROUP BY StationCode
                HAVING COUNT(*) > 1
                ORDER BY StationCode";

            // Each returned string is one duplicated code, so the array length is the number of
            // codes, not the number of stations.
            var query = new SimpleQuery<string>(typeof(RbdStations), QueryLanguage.Sql, sql);
            string[] values = query.Execute();
            haserror = values.Length > 0;

            string result = string.Format("{0} - Количество ППЭ с одинаковым кодом.", values.Length);

            // Example: duplicated codes 101 and 205 give the count line followed by "\nКод
            // 101\nКод 205".
            if (haserror)
                result += "\nКод " + string.Join("\nКод ", values);
            
            return result;
        }
    }
}
