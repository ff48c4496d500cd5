/*
 * Supplies station-level detail rows for the stuff order given to the constructor. It loads the
 * details for one exam and this order. It fills in how much of each station's packs other orders
 * have already reserved. It then filters the rows by the user's detail parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Queries;

namespace RBD.Client.Forms.StuffOrder.Detail.Providers
{
    public class StuffOrderByStationProvider : StuffOrderBaseProvider
    {
        public StuffOrderByStationProvider(StuffOrderListEntity stuffOrder)
            : base(stuffOrder)
        { }



        public override StuffOrderDetailEntity[] GetDetails(int examGlobalId)
        {
            return new StuffOrderDetailQuery(examGlobalId, StuffOrder.Id, StuffOrder.TechnologyCode).Execute();
        }



        public override void ProcessingReservedPacks(StuffOrderDetailEntity[] orderDetails)
        {
            // The query loads every reserved row for the order's exam and technology. Rows from
            // this order's own group and rows from rejected orders are then dropped, and the rest
            // are grouped by station.
            var reservedPackData =
                new StuffOrderDetailQuery(StuffOrder.ExamGlobalId, StuffOrder.TechnologyCode) { OnlyReserved = true }.Execute();
            var reservedPackGroupingData =
                reservedPackData.Where(x => x.RegionQueryGroupId != StuffOrder.Id && x.OrderStatusCode != OrderStatusCode.Rejected).GroupBy(x => x.StationId).ToArray();
            foreach (var reservedPack in reservedPackGroupingData)
            {
                var stationId = reservedPack.Key;
                // A station without a matching detail row is skipped. A detail row without
                // reserved data keeps its current reserved values. Example: two other orders
                // reserving Quantity1 of 3 and 5 at one station give Quantity1Reserved 8.
                var orderDetail = orderDetails.FirstOrDefault(x => x.StationId == stationId);
                if (orderDetail != null)
                {
                    orderDetail.Quantity2Reserved = reservedPack.Sum(x => x.Quantity2);
                    orderDetail.Quantity1Reserved = reservedPack.Sum(x => x.Quantity1);
                }
            }
        }



        public override IEnumerable<StuffOrderDetailEntity> GetFilteredQuery(IEnumerable<StuffOrderDetailEntity> details,
            IStuffOrderDetailParameters parameters)
        {
            // The filters are chained Where calls, so a row must pass every enabled one. An empty
            // id list adds no restriction, and the query runs only when the caller enumerates it.
            var query = details.Select(x => x);
            if (parameters.OnlyAppointed)
            {
                query = query.Where(x => x.IsAppointed);
            }
            if (parameters.OnlyDistributedStations)
            {
                query = query.Where(x => x.DistributedPeople > 0);
            }
            if (parameters.OnlyStationsWithPack)
            {
                query = query.Where(x => x.TotalPackVolumeWithRezerved != 0 || x.TotalPackVolume != 0);
            }
            if (parameters.GovernmentIds.Any())
            {
                query = query.Where(x => parameters.GovernmentIds.Contains(x.GovernmentId));
            }
            if (parameters.AreaIds.Any())
            {
                query = query.Where(x => parameters.AreaIds.Contains(x.AreaId));
            }
            if (parameters.OnlyStationsIsTom)
            {
                query = query.Where(x => x.IsTom);
            }
            if (parameters.OnlyStationsWithEge)
            {
                query = query.Where(x => x.StationFlags.ContainsFlag(RBD.Common.Enums.StationFlags.CanUseEGE));
            }
            if (parameters.SelecteStationFlags.Any())
            {
                // The selected flags are OR-ed into one mask, and a row is kept if it has any of
                // them. Example: a selection of A and B keeps a row that has only B.
                var flags = RBD.Common.Enums.StationFlags.None;
                parameters.SelecteStationFlags.Do(x => flags |= x);
                query = query.Where(x => (x.StationFlags & flags) > 0);
            }
            return query;
        }
    }
}
