/*
 * Prepares a stuff order for printing. The constructor keeps the order header, its detail rows and
 * its totals rows. PrepareReport may stamp the consignee address on every detail row, sums the
 * totals that match the order's technology, and hands all of it to the reporting service to load
 * the named report. TypeOfReport picks the report variant from the order's region query type.
 */
using System.Linq;
using Castle.Core;
using RBD.Client.Domain;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    public class StuffOrderReportManager : OrderReportBaseManager
    {
        private readonly StuffOrderListEntity _stuffOrder;
        private readonly StuffOrderDetailEntity[] _stuffOrderDetails;
        private readonly StuffOrderTotalsEntity[] _stuffOrderTotals;

        public StuffOrderReportManager(StuffOrderListEntity stuffOrder,
            StuffOrderDetailEntity[] stuffOrderDetails,
            StuffOrderTotalsEntity[] stuffOrderTotals)
        {
            _stuffOrder = stuffOrder;
            _stuffOrderDetails = stuffOrderDetails;
            _stuffOrderTotals = stuffOrderTotals;
        }

        protected override string TypeOfReport()
        {
            // Any RegionQueryType other than ByStation, not just ByRegion, gives
            // "StuffOrderByRegion".
            return _stuffOrder.RegionQueryType == RegionQueryTypeCode.ByStation ? "StuffOrderByStation" : "StuffOrderByRegion";
        }

        protected bool IsCommonTypeReport()
        {
            return _stuffOrder.OrderTypeCode == OrderTypeCode.Common;
        }

        protected override ReportingService PrepareReport(string reportName, bool headerVisible)
        {
            var reportItemsTotalsEntity = new TotalsForReports();

            // Find on the next line is reached only after TryFind has returned a match for the
            // consignee address id.
            if (_stuffOrder.RegionQueryType == RegionQueryTypeCode.ByRegion && _stuffOrder.ConsigneeAdressId != null && RbdCurrentRegionAddress.TryFind(_stuffOrder.ConsigneeAdressId) != null)
            {
                string adress = RbdCurrentRegionAddress.Find(_stuffOrder.ConsigneeAdressId).Address.FullAddress;
                // Every detail row receives the same address, overwriting any value the row
                // already held.
                _stuffOrderDetails.ForEach(x => { x.ConsigneeFullAdress = adress; });
            }

            // Only totals rows whose TechnologyCode equals the order's are summed. For example,
            // rows (A, 5), (B, 3) and (A, 2) for an order of technology A give SumQuantity1 = 7.
            // If no row matches, the sum is 0.
            reportItemsTotalsEntity.SumQuantity1 = _stuffOrderTotals.Where(x => x.TechnologyCode == _stuffOrder.TechnologyCode).Sum(x => x.Quantity1);
            reportItemsTotalsEntity.SumQuantity2 = _stuffOrderTotals.Where(x => x.TechnologyCode == _stuffOrder.TechnologyCode).Sum(x => x.Quantity2);
            reportItemsTotalsEntity.TotalPackVolume = _stuffOrderTotals.Where(x => x.TechnologyCode == _stuffOrder.TechnologyCode).Sum(x => x.TotalPackVolume);

            // Each AddDataSource and AddParam call returns the service, so every source and
            // parameter is registered before LoadReport runs.
            return ServicesPresenter.ReportingSerivce.AddDataSource("reportItemsDetail", _stuffOrderDetails)
                .AddDataSource("reportItemsList", _stuffOrder)
                .AddDataSource("reportItemsTotals", reportItemsTotalsEntity)
                .AddParam("IsCommon", IsCommonTypeReport())
                .AddParam("RegionName", RegionName())
                .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                .AddParam("HeaderVisible", headerVisible)
                .LoadReport(reportName);
        }
    }

    /// <summary>
    /// Single object holding the three sums, passed to the report as "reportItemsTotals".
    /// </summary>
    public class TotalsForReports
    {
        public int SumQuantity1 { get; set; }
        public int SumQuantity2 { get; set; }
        public int TotalPackVolume { get; set; }
    }
}
