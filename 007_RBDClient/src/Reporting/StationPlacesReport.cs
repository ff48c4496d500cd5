/*
 * Builds the station capacity report for the current region as one raw SQL query, mapped onto
 * StationPlacesItem by column alias. Each non-deleted station is listed with its government and
 * area. Each row also counts auditoriums and usable places, split into main and special ones.
 * Passing a government or area id narrows the rows.
 */
using System;
using System.Linq;

using Castle.ActiveRecord.Queries;
using NHibernate.Transform;

using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
    public class StationPlacesReport
    {
        /// <summary>
        /// Resolved from the container on each access; only its RegionCode is used here.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public static StationPlacesItem[] GetItems(Guid? moyo, Guid? ate)
        {
            // The inner union makes one row per station for auditoriums with LimitPotencial 0
            // (main) and one for those with 1 (special), each counting distinct non-deleted
            // auditoriums and places not marked bad; the outer query sums them per station. For
            // example, 2 main auditoriums with 30 places and 1 special with 10 give MainCount 2,
            // MainPlaces 30, SpecCount 1, SpecPlaces 10, AllCount 3, AllPlaces 40. Stations with
            // no counted auditoriums still appear through the left join, with zeros from coalesce.
            SimpleQuery<StationPlacesItem> q = new SimpleQuery<StationPlacesItem>(typeof(RbdStations), QueryLanguage.Sql,
                    String.Format(@"
                select
	                OST.StationID as StationId,
                    cast(OST.StationCode as varchar(100)) as StationCode,
                    OST.StationName,
                    G.GovernmentID as GovernmentId,
                    cast(G.GovernmentCode as varchar(100)) as GovernmentCode,
                    G.GovernmentName,
                    A.AreaID as AreaId,
                    cast(A.AreaCode as varchar(100)) as AreaCode,
                    A.AreaName,
                    sum(coalesce(A1.MainCount, 0)) + sum(coalesce(A1.SpecCount, 0)) as AllCount,
                    sum(coalesce(A1.MainPlaces, 0)) + sum(coalesce(A1.SpecPlaces, 0)) as AllPlaces,
                    sum(coalesce(A1.MainCount, 0)) as MainCount,
                    sum(coalesce(A1.MainPlaces, 0)) as MainPlaces,
                    sum(coalesce(A1.SpecCount, 0)) as SpecCount,
                    sum(coalesce(A1.SpecPlaces, 0)) as SpecPlaces
                from
                    rbd_Stations OST
                    inner join rbd_Governments G on G.GovernmentID = OST.GovernmentID
                    inner join rbd_Areas A on A.AreaID = OST.AreaID
	                left join (
                    select
                        ST.StationID,
                        count(distinct cast(AU.AuditoriumID as varchar(100))) as MainCount,
                        count(distinct cast(PC.PlacesID as varchar(100))) as MainPlaces,
                        0 as SpecCount,
                        0 as SpecPlaces
                    from 
                        rbd_Stations ST
                        inner join rbd_Auditoriums AU on AU.StationID = ST.StationID
                        inner join rbd_Places PC on PC.AuditoriumID = AU.AuditoriumID
                    where
                        ST.DeleteType = 0 and AU.DeleteType = 0 and PC.IsBad = 0 and AU.LimitPotencial = 0
                        and ST.REGION = :region
                    group by
                        ST.StationID
                        
                        
                    union all


                    select
                        ST.StationID,
                        0 as MainCount,
                        0 as MainPlaces,
                        count(distinct cast(AU.AuditoriumID as varchar(100))) as SpecCount,
                        count(distinct cast(PC.PlacesID as varchar(100))) as SpecPlaces
                    from 
                        rbd_Stations ST
                        inner join rbd_Auditoriums AU on AU.StationID = ST.StationID
                        inner join rbd_Places PC on PC.AuditoriumID = AU.AuditoriumID
                    where
                        ST.DeleteType = 0 and AU.DeleteType = 0 and PC.IsBad = 0 and AU.LimitPotencial = 1
                        and ST.REGION = :region
                    group by
                        ST.StationID
                    ) A1 on A1.StationID = OST.StationID
                where
	                OST.DeleteType = 0 and OST.REGION = :region {0} {1}
                group by
	                OST.StationID,
                    cast(OST.StationCode as varchar(100)),
                    OST.StationName,
                    G.GovernmentID,
                    cast(G.GovernmentCode as varchar(100)),
                    G.GovernmentName,
                    A.AreaID,
                    cast(A.AreaCode as varchar(100)),
                    A.AreaName
            ", moyo.HasValue ? " and G.GovernmentID = :moyo " : String.Empty, ate.HasValue ? " and A.AreaID = :ate " : String.Empty));

            // One region parameter feeds all three :region placeholders. The moyo and ate
            // parameters are set only when their filter text was added to the query, which keeps
            // placeholders and parameters matched.
            q.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue)
                q.SetParameter("moyo", moyo.Value);
            if (ate.HasValue)
                q.SetParameter("ate", ate.Value);

            // Column aliases must match StationPlacesItem property names for the mapping to fill
            // them.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(StationPlacesItem)));

            return q.Execute();
        }

    }
}
