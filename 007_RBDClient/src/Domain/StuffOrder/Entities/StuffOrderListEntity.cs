/*
 * Row entity for an order list that extends StuffOrderBaseEntity with order details and display
 * values. The display names come from GetDescription on the order type, status and region query
 * type codes. Two values depend on other properties: DistributedPeople switches between the region
 * and station totals according to RegionQueryType, and CompactDisk is zero unless AdditionalData
 * is positive.
 */
using System;

namespace RBD.Client.Domain.StuffOrder.Entities
{
    public class StuffOrderListEntity: StuffOrderBaseEntity, IOrder
    {
        public int Code { get; set; }
        public int Region { get; set; }
        public Guid? ConsigneeAdressId { get; set; }
        public DateTime CreateDate { get; set; }
        public string ExamDate { get; set; }
        public string SubjectName { get; set; }
        public int StationCount { get; set; }
        public int ExamGlobalId { get; set; }
        public OrderTypeCode OrderTypeCode { get; set; }
        public int RegisteredPeople { get; set; }
        public string Comment { get; set; }

        public int DistributedPeople
        {
            // Only ByRegion takes the region total, and any other query type takes the station
            // total; for example ByRegion with 120 for the region and 80 for the station gives
            // 120.
            get => RegionQueryType == RegionQueryTypeCode.ByRegion ? DistributedPeopleRegion : DistributedPeopleStation;
        }

        public int DistributedPeopleStation { get; set; }
        public int DistributedPeopleRegion { get; set; }

        public string OrderTypeName
        {
            get
            {
                return OrderTypeCode.GetDescription();
            }
        }

        public OrderStatusCode OrderStatusCode { get; set; }

        public string StatusName
        {
            get
            {
                return OrderStatusCode.GetDescription();
            }
        }

        public int TechnologyCode { get; set; }
        public string TechnologyName { get; set; }
        public RegionQueryTypeCode RegionQueryType { get; set; }
        public string RegionQueryTypeName
        {
            get
            {
                return RegionQueryType.GetDescription();
            }
        }

        public int AdditionalData { get; set; }

        public bool IsAdditionalData
        {
            get
            {
                // Zero or a negative count both mean no additional data.
                return AdditionalData > 0;
            }
        }

        public override int CompactDisk
        {
            get
            {
                // Replaces the base value: AdditionalData 2, Quantity1 5 and Quantity2 3 give 8,
                // while AdditionalData 0 gives 0 whatever the quantities are.
                return IsAdditionalData ? Quantity1 + Quantity2 : 0;
            }
        }
    }
}
