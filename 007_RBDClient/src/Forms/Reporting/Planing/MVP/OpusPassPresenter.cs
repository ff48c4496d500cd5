namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using RBD.Client.Common.Entity.Reporting;
    using RBD.Client.MVP;
    using RBD.Client.Reporting;
    using RBD.Client.Services.Reporting;
    using RBD.Client.Services.LogServices;

    /// <summary>
    /// Presenter for the OP03_OpusPass report (notices for the final essay), as PassPresenter for
    /// PL07_Pass: it fetches the notices for the chosen stage, exam dates, municipality, district
    /// and schools, then previews or prints them (all at once or one school per step) or exports
    /// them to files on a worker thread, one file per school (DetailedToSchool) or per
    /// municipality.
    /// </summary>
    public class OpusPassPresenter : ReportPresenter<IOpusPassReport, Form>
    {
        private PassProgressResultHandler _onResultDisplay;
        private EventHandler _onEnd;
        private int _step;
        private List<OpusPassReportItem> _reportItems;
        private readonly PassProgress _progressForm;

        public OpusPassPresenter(Type form)
            : base(form)
        {
            // As in PassPresenter: the progress form starts the export, and the end and result
            // events go to it.
            _progressForm = new PassProgress();
            View.OnPrintNext += View_OnPrintNext;
            _progressForm.OnStart += View_OnStartExport;
            _onEnd += _progressForm.OnEnd;
            _onResultDisplay += _progressForm.OnResultDisplay;
        }

        protected override string ReportName
        {
            get { return "OP03_OpusPass"; }
        }

        /// <summary>
        /// The notices of the stage, exam dates, municipality, district and schools chosen
        /// </summary>
        protected virtual List<OpusPassReportItem> GetItems()
        {
            return OpusPassReport.GetItems(
                View.SelectedWave,
                View.SelectedGovernment.HasValue ? new[] { View.SelectedGovernment.Value } : null,
                View.SelectedArea.HasValue ? new[] { View.SelectedArea.Value } : null,
                View.SelectedSchools,
                View.PrintNewOnly,
                View.PrintNoActual,
                View.PrintAllParcipantPass,
                View.ExamIds).ToList();
        }

        private bool GetData()
        {
            _reportItems = GetItems();

            if (_reportItems.Count == 0)
            {
                XtraMessageBox.Show(
                    CurrentView,
                    "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                    "Предупреждение",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }

            // Every fetched notice is logged as printed before any preview, print or export.
            PrintPassLogService.AddPrintOpusPass(_reportItems);
            return true;
        }

        protected override void ShowReport()
        {
            if (!CheckBeforeRunReport()) return;
            if (View.Print)
            {
                if (!GetData()) return;
                if (View.IsDistinct)
                {
                    _step = 0;
                    View.SetStep(_reportItems.Count, _step, _reportItems[0].SchoolCode, _reportItems[0].SchoolName);
                }
                else
                {
                    Output(_reportItems);
                }
                return;
            }
            // Export needs an existing target folder; subfolders are created beneath it.
            if (!Directory.Exists(View.ExportPath))
            {
                View.ShowInfoMessage("Укажите путь к папке экспорта");
                return;
            }
            ExportReport();
        }

        protected override bool CheckBeforeRunReport()
        {
            if (!View.SelectedWave.HasValue)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }
            return true;
        }

        protected override void ExportReport()
        {
            if (!GetData()) return;
            // Blocks until the progress form closes; the export starts from its OnStart.
            _progressForm.ShowDialog();
        }

        private void View_OnPrintNext(object sender, EventArgs e)
        {
            // Prints the school at the current step, then shows the next one (none after the last).
            var current = _reportItems.GetRange(_step, 1);
            var next = _step + 1 < _reportItems.Count ? _reportItems[_step + 1] : null;
            _step += 1;
            View.SetStep(_reportItems.Count, _step, next == null ? default(int?) : next.SchoolCode, next == null ? null : next.SchoolName);
            Output(current);
        }

        private void Output(List<OpusPassReportItem> items)
        {
            if (View.HasPreview)
            {
                Prepare(items).ShowReport(CurrentView);
            }
            else
            {
                Prepare(items).PrintReport();
            }
        }

        private void View_OnStartExport(object sender, EventArgs e)
        {
            new Thread(DoExport).Start();
        }

        private void DoExport()
        {
            try
            {
                var extension = GetExtention(View.ExportType);
                var groups = View.DetailedToSchool
                    ? _reportItems.Select(x => new KeyValuePair<string, List<OpusPassReportItem>>(
                        Path.Combine("MSU_" + x.GovernmentCode, "ОO_" + x.SchoolCode + "." + extension), new List<OpusPassReportItem> { x })).ToList()
                    : _reportItems.GroupBy(x => x.GovernmentCode).Select(g => new KeyValuePair<string, List<OpusPassReportItem>>(
                        "MSU_" + g.Key + "." + extension, g.ToList())).ToList();
                for (var i = 0; i < groups.Count; i++)
                {
                    var filePath = Path.Combine(View.ExportPath, groups[i].Key);
                    var folder = Path.GetDirectoryName(filePath);
                    Directory.CreateDirectory(folder);
                    var args = new ShowPassProgressArgs(folder, Path.GetFileName(filePath), i + 1, groups.Count);
                    _onResultDisplay(null, args);
                    if (args.Cancel)
                    {
                        break;
                    }
                    Prepare(groups[i].Value).ExportReportSilence(filePath, View.ExportType);
                }
            }
            finally
            {
                // Always raised, so the progress form can close.
                _onEnd(null, null);
            }
        }

        private ReportingService Prepare(List<OpusPassReportItem> dataSource)
        {
            return ServicesPresenter.ReportingSerivce
                .AddDataSource("reportItems", dataSource)
                .LoadReport(ReportName);
        }
    }
}
