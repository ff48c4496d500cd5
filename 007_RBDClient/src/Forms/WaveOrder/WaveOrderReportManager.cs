/*
 * Produces the printable report for a wave order. TypeOfReport picks the report from the order's
 * type code. PrepareReport passes the order and a WaveTotalsReports object to the shared reporting
 * service as two data sources, adds region name, region code and header visibility as parameters,
 * then loads the named report. The totals are filled only for additional orders; for any other
 * type they stay at zero.
 */
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.StuffOrder.Detail;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Forms.WaveOrder
{
    public class WaveOrderReportManager : OrderReportBaseManager
    {
        private readonly WaveOrderEntity _order;

        public WaveOrderReportManager(WaveOrderEntity orderEntity)
        {
            _order = orderEntity;
        }

        protected override string TypeOfReport()
        {
            // Any code other than Common, not just Additional, selects "WaveOrderAdditional".
            if (_order.OrderTypeCode == OrderTypeCode.Common)
                return "WaveOrderCommon";
            else
                return "WaveOrderAdditional";
        }
        
        protected override ReportingService PrepareReport(string reportName, bool headerVisible)
        {
            var totalsReports = new WaveTotalsReports();
            if (_order.OrderTypeCode == OrderTypeCode.Additional)
            {
                // Loads every ScpWaveQueries record, then filters in memory to this order's wave
                // and skips rejected orders. If nothing matches, every total stays 0. For two
                // matching rows with ReturnPacks 3 and 5, TotalReturnPacks is 8.
                List<ScpWaveQueries> subItems1 = ScpWaveQueries.FindAll().Where(
                    x => x.WaveCode == _order.WaveCode).Where(x => x.OrderStatusCode != OrderStatusCode.Rejected).ToList();
                totalsReports.TotalAddSheetsTwo = subItems1.Sum(x => x.AddSheetsTwo);
                totalsReports.TotalReturnPacks = subItems1.Sum(x => x.ReturnPacks);
                totalsReports.TotalSecurePacks = subItems1.Sum(x => x.SecurePacks);
                totalsReports.TotalSecurePacks1 = subItems1.Sum(x => x.SecurePacks1);
            }
            return
                ServicesPresenter.ReportingSerivce
                              .AddDataSource("reportItemsList", _order)
                              .AddDataSource("reportItemsTotals", totalsReports)
                              .AddParam("RegionName", RegionName())
                              .AddParam("RegionCode", (object)ServicesPresenter.Key.RegionCode)
                              .AddParam("HeaderVisible", headerVisible)
                              .LoadReport(reportName);
        }
    }

    
    /// <summary>
    /// Holds the four summed counts that are bound as the "reportItemsTotals" data source.
    /// </summary>
    public class WaveTotalsReports
    {
        /// <summary>
        /// Кол-во невозвратных ППЭ
        /// </summary>
        public int TotalReturnPacks { get; set; }
        /// <summary>
        /// Кол-во бл.ст
        /// </summary>
        public int TotalAddSheetsTwo { get; set; }
        /// <summary>
        /// Кол-во зашифрованных 
        /// </summary>
        public int TotalSecurePacks { get; set; }
        /// <summary>
        /// Кол-во доп.комплекты
        /// </summary>
        public int TotalSecurePacks1 { get; set; }
    }
}
