using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    /// <summary>
    /// Printed form of an order: the derived manager names its template (TypeOfReport) and hands
    /// the order's data to the report (PrepareReport); the form is shown with its header or
    /// exported to a file without it, as in the order list's export.
    /// </summary>
    public abstract class OrderReportBaseManager
    {
        /// <summary>
        /// Name of the report template
        /// </summary>
        protected abstract string TypeOfReport();

        /// <summary>
        /// Adds the order's data sources and parameters and loads the template reportName.
        /// </summary>
        protected abstract ReportingService PrepareReport(string reportName, bool headerVisible);

        /// <summary>
        /// Name of the database's region
        /// </summary>
        protected static string RegionName()
        {
            var regionCode = ServicesPresenter.Key.RegionCode;
            var region = RbdRegions.FindAll().FirstOrDefault(x => x.REGION == regionCode);
            return region == null ? string.Empty : region.RegionName;
        }

        /// <summary>
        /// Shows the printed form (preview, print)
        /// </summary>
        public void GenerateReport()
        {
            PrepareReport(TypeOfReport(), true).ShowReport(Form.ActiveForm);
        }

        /// <summary>
        /// Saves the printed form to a file chosen by the user
        /// </summary>
        public void ExportReport()
        {
            PrepareReport(TypeOfReport(), false)
                .ExportReport(string.Empty, string.Empty, RBD.Client.Services.AutomaticDeletingHeaders.ExportWithoutChanges);
        }
    }
}
