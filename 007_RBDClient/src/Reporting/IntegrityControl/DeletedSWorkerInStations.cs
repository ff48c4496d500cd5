/*
 * Counts station workers marked deleted (DeleteType other than 0) that still have a row in
 * rbd_StationWorkerOnStation pointing to a station whose DeleteType is 0. A worker linked to
 * several such stations counts once because of the distinct. Check returns the number inside a
 * message and sets haserror when it is above zero.
 */
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class DeletedSWorkerInStations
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
	            SW.DeleteType <> 0 and ST.DeleteType = 0

            "
            ));

            int res = q.Execute();

            haserror = res > 0;

            return string.Format("{0} - количество удалённых работников, распределённых в не удалённые ППЭ", res);
        }
    }
}
