/*
 * Builds the experts report from the filters chosen in the view, either for display or for export
 * to files. Prepare and the export path each fetch rows through ExpertsReport.GetItems with the
 * same filter arguments. Both pass the MSU label from GetMoyo and the numeric split value to the
 * reporting service. When the split is ThirdGroupMsu, export asks for settings and can write one
 * file per MSU and school into MSU_ folders; other splits use the base export.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using Castle.ActiveRecord;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class ExpertsReportPresenter : ReportPresenter<IExpertsReport, Form>
    {
        public ExpertsReportPresenter(Type form) : base(form) { }

        protected override string ReportName
        {
            get { return "SB12_ExpertsReport"; }
        }

        protected override ReportingService Prepare()
        {
            // SelectedSpecs may hold -1 as a marker: it is dropped from the id list and passed on
            // only as a flag saying whether it was selected, so {-1, 4, 7} becomes ids [4, 7] and
            // true.
            List<ExpertItem> reportData = ExpertsReport.GetItems(View.SelectedSpecs.Where(x => x != -1).ToList(), View.SelectedSpecs.Count(x => x == -1) > 0,
                                                                 View.AllSpecs, View.SelectedMoyo, View.SelectedArea, View.ThirdCheck);

            if (reportData.Count > 0)
            {
                // Above 5000 rows the user chooses: Yes keeps the first 5000 (7200 rows become
                // 5000), No keeps every row, and Cancel returns null so nothing is built.
                if (reportData.Count > 5000)
                {
                    var result = XtraMessageBox.Show(string.Format(
            @"Количество строк отчета: {0}. Формирование отчета может занять значительное время. 

Нажмите Да если хотите вывести в отчете первые 5000 строк.
Нажмите Нет, если вы хотите сформировать отчет полностью.
Нажмите Отмена, чтобы прервать формирование отчета.", reportData.Count),
            "Внимание", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning
            );
                    if (result == DialogResult.Yes)
                    {
                        reportData = reportData.Take(5000).ToList();
                    }
                    if (result == DialogResult.Cancel)
                    {
                        return null;
                    }
                }
                var moyoName = GetMoyo();
                // The split goes out as its numeric enum value through the "d" format, and the
                // service is returned without LoadReport; GetPreparedReport adds that call for
                // export.
                return ServicesPresenter.ReportingSerivce.AddParam("moyo", moyoName).AddParam("__split", View.ReportSplit.ToString("d")).AddDataSource("reportItems", reportData);
            }
            else
            {
                // An empty result warns and returns null, the same outcome as Cancel above.
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                            "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        private string GetMoyo()
        {
            // With no MSU selected there is no lookup and the label is empty; a found record gives
            // "code - name".
            var entity = View.SelectedMoyo == null ? null : ActiveRecordBase<RbdGovernments>.Find(View.SelectedMoyo.Value);
            return (entity != null) ? entity.GovernmentCode + " - " + entity.GovernmentName : "";
        }

        protected override void ExportReport()
        {
            // Only the ThirdGroupMsu split uses the settings dialog; it is created once and the
            // same instance is reused by later exports.
            if (View.ReportSplit == StationWorkersReportSplit.ThirdGroupMsu)
            {
                if (_exportSettingDialog == null)
                {
                    _exportSettingDialog = new VerifyReportExportSettingsDialog(true);
                }

                DialogResult result = _exportSettingDialog.ShowDialog(CurrentView);

                // Cancel stops without a message; a folder that does not exist is reported and
                // nothing is written.
                if (result == DialogResult.Cancel) return;
                if (!Directory.Exists(_exportSettingDialog.ExportPath))
                {
                    XtraMessageBox.Show("Папка для экспорта задана некорректно.", "Внимание");
                }
                else
                    ExportReport(_exportSettingDialog);
            }
            else
            {
                base.ExportReport();
            }
        }

        public void ExportReport(IVerifyReportExportSettings settings)
        {
            // Rows are fetched again with the same filters and no 5000-row prompt, so this export
            // path always uses every matching row.
            var reportData = ExpertsReport.GetItems(View.SelectedSpecs.Where(x => x != -1).ToList(), View.SelectedSpecs.Count(x => x == -1) > 0,
                                  View.AllSpecs, View.SelectedMoyo, View.SelectedArea, View.ThirdCheck);

            if (reportData == null) return;

            if (settings.SplitFiles)
            {
                // The key uses the MSU and the school code, so experts with code 0 share one group per MSU.
                // That group is written to the file for workplaces outside schools.
                var reportItemsBySchool = reportData.GroupBy(x => string.Format("{0}_школа_{1}", x.Msu, x.SchoolCode));
                // Each group is non-empty, which ConstructFileName needs because it reads the
                // first item for the MSU and school code.
                foreach (var item in reportItemsBySchool)
                {
                    var ri = item;
                    string fileName = ConstructFileName(ri, settings);
                    GetPreparedReport(ri.ToArray()).ExportReportSilence(fileName, settings.ExportType);
                }
            }
            else
            {
                string fileName = ConstructFileName(reportData, settings);
                GetPreparedReport(reportData).ExportReportSilence(fileName, settings.ExportType);
            }
            XtraMessageBox.Show("Отчеты успешно сформированы.");
        }

        private ReportingService GetPreparedReport(IEnumerable<ExpertItem> reportItems)
        {
            var moyoName = GetMoyo();
            // Same parameters as Prepare, plus LoadReport so the caller can export silently.
            return ServicesPresenter.ReportingSerivce.AddParam("moyo", moyoName).AddParam("__split", View.ReportSplit.ToString("d")).AddDataSource("reportItems", reportItems).LoadReport(ReportName);
        }


        private string ConstructFileName(IEnumerable<ExpertItem> reportItems, IVerifyReportExportSettings settings)
        {
            string fileName;
            var fileExtension = GetExtention(settings.ExportType);

            // Without splitting, the file is SB12_ExpertsReport with the export extension,
            // directly in ExportPath.
            if (!settings.SplitFiles)
            {
                fileName = string.Format("{0}.{1}", ReportName, fileExtension);
                return Path.Combine(settings.ExportPath, fileName);
            }

            var dataItem = reportItems.First();

            var folderName = string.Format("MSU_{0}", dataItem.Msu);
            var msuPath = Path.Combine(settings.ExportPath, folderName);
            // CreateDirectory does nothing when the folder exists, so schools of one MSU share it;
            // MSU 5 with school 123 gives ExportPath/MSU_5/OO_123 plus the extension, and school
            // code 0 uses the non-school file name.
            Directory.CreateDirectory(msuPath);
            fileName = dataItem.SchoolCode != 0 ? string.Format("OO_{0}.{1}", dataItem.SchoolCode, fileExtension) : string.Format("место работы не в школе.{0}", fileExtension);
            return Path.Combine(msuPath, fileName);
        }
    }
}
