/*
 * Reports, for each station linked to an exam in the current region, whether a worker with
 * position code 1 is still missing. The appointed stations come from SQL, the worker counts come
 * from WorkerOnStationExam, and GetAll matches the two in memory.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting.SharedData
{
    public static class DirectorWant
    {
        #region Helper

        /// <summary>
        /// Resolved from the container on each access; its RegionCode limits every query here to
        /// one region.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        #endregion

        private static DirectorWantItem[] GetAppointedStations(int exam, Guid? moyo, Guid? ate)
        {
            // The inner joins to rbd_Governments and rbd_Areas drop stations without a matching
            // row. The moyo and ate clauses are added only when those values are present, and
            // their parameters are bound below under the same conditions.
            SimpleQuery<DirectorWantItem> q = new SimpleQuery<DirectorWantItem>(typeof(RbdStations), QueryLanguage.Sql, string.Format(@"
            select 
                distinct ST.StationID as StationId
            from
                rbd_Stations ST
                inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                inner join rbd_Governments G on G.GovernmentID = ST.GovernmentID
                inner join rbd_Areas A on A.AreaID = ST.AreaID
            where
                SE.ExamGlobalID = :exam and ST.REGION = :region
                {0} {1}
            ", moyo.HasValue ? " and ST.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and ST.AreaID = :ate " : string.Empty));
            q.SetParameter("exam", exam);
            q.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue)
                q.SetParameter("moyo", moyo.Value);
            if (ate.HasValue)
                q.SetParameter("ate", ate.Value);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(DirectorWantItem)));
            return q.Execute();
        }

        public static DirectorWantItem[] GetAll(int exam, Guid? moyo, Guid? ate)
        {
            var profyStation = WorkerOnStationExam.GetAll(exam, moyo, ate)
                .Where(x => x.PositionCode == 1);
            DirectorWantItem[] stations = GetAppointedStations(exam, moyo, ate);
            foreach (var item in stations)
            {
                int appointed = profyStation.Where(x => x.StationId == item.StationId).Sum(y => y.WorkersCount);
                // Each station wants one such worker: 0 appointed gives 1, and 1 or more gives 0,
                // so the value is never negative.
                item.DirectorWant = (1 - appointed) > 0 ? (1 - appointed) : 0;
            }
            return stations;
        }
    }
}
