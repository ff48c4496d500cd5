/*
 * Builds the reporting service for the worker-control report. It loads rows for the region,
 * government and school chosen in the view, asks the user what to do when there are more than 2000
 * rows, and then adds the row count, grouping kind and rows to the shared reporting service.
 */
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Reporting;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class SWorkersControlPresenter : ReportPresenter<ISWorkersControlReport, Form>
    {
        public SWorkersControlPresenter(System.Type form) : base(form) { }
        protected override string ReportName
        {
            get
            {
                return "PF06_SWorkersControl";
            }
        }
        protected override Services.Reporting.ReportingService Prepare()
        {
            var report = new SWorkerControlReport(View.SelectedRegion);
            var data = report.GetItems(View.SelectedGovernment, View.SelectedSchool);

            // Above 2000 rows there are three choices. Yes keeps the first 2000 rows, No keeps
            // every row, and Cancel returns null instead of a service. For example, 3500 rows with
            // Yes gives 2000 rows.
            if (data.Length > 2000)
            {
                DialogResult r = XtraMessageBox.Show(string.Format("Количество строк отчета: {0}. Формирование отчета может занять значительное время. \n\nНажмите Да если хотите вывести в отчете первые 2000 строк.\nНажмите Нет, если вы хотите сформировать отчет полностью.\nНажмите Отмена, чтобы прервать формирование отчета.", data.Length), "Внимание", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                if (DialogResult.Yes == r)
                {
                    data = data.Take(2000).ToArray();
                }
                
                if (DialogResult.Cancel == r)
                {
                    return null;
                }

            }

            // sv_itemscount is read after any trimming, so in the Yes case it reports 2000 rather
            // than the full count.
            return ServicesPresenter.ReportingSerivce.AddParam("sv_itemscount", data.Length)
                                                     .AddParam("sv_grouptype", (int)View.ReportKind)
                                                     .AddDataSource("reportItems", data);
        }
    }
}
