/*
 * Builds the data for the registration-codes report. It fetches the rows that match the view's
 * wave, Moyo, Ate and Oy filters, and lets the user trim a very large result. It then returns the
 * ReportingSerivce carrying the group-type parameter and the rows as the data source. Prepare
 * returns null when nothing matches or the user cancels.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class RegistraеionCodesReportPresenter : ReportPresenter<IRegistraionCodesReport, Form>
    {
        public RegistraеionCodesReportPresenter(Type form) : base(form) { }

        protected override string ReportName
        {
            get { return "PL09_RegistrationCodesReport"; }
        }

        protected override ReportingService Prepare()
        {
            var items = RegistrationCodesReport.GetItems(View.SelectedWave, View.SelectedMoyo, View.SelectedAte, View.SelectedOy);
            if (items.Length > 0)
            {
                // Above 5000 rows the user chooses: Yes keeps the first 5000 (12000 rows become
                // 5000), No keeps every row, Cancel returns null.
                if (items.Length > 5000)
                {
                    var answer = XtraMessageBox.Show(string.Format("Количество строк отчета: {0}. Формирование отчета может занять значительное время. \n\nНажмите Да если хотите вывести в отчете первые 5000 строк.\nНажмите Нет, если вы хотите сформировать отчет полностью.\nНажмите Отмена, чтобы прервать формирование отчета.", items.Length), "Внимание", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (answer == DialogResult.Yes)
                        items = items.Take(5000).ToArray();
                    if (answer == DialogResult.Cancel)
                        return null;
                }
                // The report kind is passed as its integer enum value under "sv_grouptype", and
                // the possibly trimmed rows go under "reportItems".
                return ReportingSerivce
                .AddParam("sv_grouptype", (int)View.RerportKind)
                .AddDataSource("reportItems", items);
            }
            else
            {
                // An empty result only shows a warning and yields no service.
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }
    }
}
