/*
 * Counts station workers linked through rbd_StationWorkerOnStation to a station whose DeleteType
 * is not 0, whatever the worker's own DeleteType is. A worker tied to several deleted stations
 * counts once. The message carries the count, and haserror is set when it is above zero.
 */
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class SWorkerInDeletedStations
    {
        public static string Check(out bool haserror)
        {
            ScalarQuery<int> q = new ScalarQuery<int>(typeof(RbdParticipants), QueryLanguage.Sql,
            string.Format(@"

            select
	            count(distinct cast(SW.StationWorkerID as varchar(100)))
            from 
	            rbd_StationWorkers SW 
                inner join rbd_StationWorkerOnStation SWS on SWS.StationWorkerId = SW.StationWorkerID
                inner join rbd_Stations ST on ST.StationID = SWS.StationId
            where
	            ST.DeleteType <> 0

            "
            ));

            int res = q.Execute();

            haserror = res > 0;

            return string.Format("{0} - количество работников, распределённых в удалённые ППЭ", res);
        }
    }
}
