/*
 * Runs the summary preparation report. On load it fills the wave list and a two-item test type
 * list: ЕГЭ shown as «ГИА», and Opus. The report overrides need both a wave and a type before
 * running, and pick the template from the chosen type. Prepare fetches MOUO or ATE items by report
 * kind and gives the shared reporting service the wave label, a report-type flag and the items.
 * When nothing is found it warns the user and returns null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class SummaryPreparationReportPresenter : Planing.MVP.ReportPresenter<ISummaryPreparationReport, Form>
    {
        public SummaryPreparationReportPresenter(Type form) : base(form)
        {
            // The handler runs every time the view raises Load, so both lists are rebuilt from
            // current data on each load.
            View.Load += View_OnLoad;
        }

        public void View_OnLoad(object sender, EventArgs e)
        {
            View.WavesList = DatWaves.FindNameEntityAll();
            View.TestTypesList = new[]
            {
                new NameEntity<int>((int)TestTypeCode.Ege, "ГИА"),
                new NameEntity<int>((int)TestTypeCode.Opus, TestTypeCode.Opus.GetDescription())
            }.ToList<INameEntity<int>>();
        }

        /// <summary>
        /// The «ГИА» type (ЕГЭ) and no selection both use the base template; any other type uses the Opus
        /// template.
        /// </summary>
        protected override string ReportName
        {
            get
            {
                return View.SelectedType != null ?
                    View.SelectedType == (int)TestTypeCode.Ege ? "SB01_SummaryPreparationReport" : "SB01_SummaryPreparationReport_Opus"
                    : "SB01_SummaryPreparationReport";
            }
        }

        /// <summary>
        /// The wave is checked first, so with neither value chosen only the wave message appears.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            if (!View.SelectedWave.HasValue)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }
            if (!View.SelectedType.HasValue)
            {
                View.ShowInfoMessage("Выберите тип тестирования");
                return false;
            }

            return true;
        }

        protected override ReportingService Prepare()
        {

            SummaryPreparationItem[] reportItems = null;
            // Every kind other than MOUO, school kinds included, falls to the ATE query.
            if (View.RerportKind == ReportDataType.MOUO)
            {
                reportItems = SummaryPreparationReport.GetMOUOItems(View.SelectedWave, View.SelectedType);
            }
            else
            {
                reportItems = SummaryPreparationReport.GetATEItems(View.SelectedWave, View.SelectedType);
            }

            if (reportItems.Length > 0)
            {
                // Builds the label "ID - Name", e.g. "3 - Name", from the wave whose ID matches
                // the selection. The selection must be one of the listed waves, because [0] on an
                // empty array throws.
                var wave = DatWaves.FindNameEntityAll()
                    .Where(item => item.ID == View.SelectedWave.Value)
                    .Select(item => item.ID + " - " + item.Name)
                    .ToArray()[0];

                // repType is "0" for MOUO and "1" for every other kind.
                return ServicesPresenter.ReportingSerivce
                    .AddParam("wave", wave)
                    .AddParam("repType", View.RerportKind == ReportDataType.MOUO ? "0" : "1")
                    .AddDataSource("reportItems", reportItems);
            }
            // The warning is followed by a null result, so no reporting service comes back for an
            // empty filter.
            XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return null;
        }
    }
}
