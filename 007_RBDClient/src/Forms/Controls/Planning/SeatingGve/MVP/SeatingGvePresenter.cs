/*
 * Drives the GVE seating grid. Stations are reloaded when the exam filter searches or an automatic
 * seating refresh fires. A files dialog opened for the focused station writes its file count back
 * to that row. Reports for the selected stations are exported to a chosen folder as Excel or PDF.
 * Each exam whose report was generated is then marked on its station.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Reporting;
using RBD.Client.Forms.Reporting.StationsReport;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Client.Utils;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve.MVP
{
    public partial class SeatingGvePresenter : Presenter<ISeatingGveControl, UserControlBase>
    {
        /// <summary>
        /// Child presenter for the files dialog, created once and reused for every station the user
        /// opens.
        /// </summary>
        private readonly SeatingGveFilesPresenter _filesPresenter;

        public SeatingGvePresenter(Type form) : base(form)
        {
            View.Load += View_Load;
            View.OnLoadReportGveClick += View_OnLoadReportGveClick;
            View.OnGenerateReportsGve += View_OnGenerateReportsGve;
            View.OnGenerateReportsGvePdf += View_OnGenerateReportsGvePdf;
            _filesPresenter = new SeatingGveFilesPresenter(typeof(SeatingGveFilesDialog));
            _filesPresenter.OnFilesCountChange += _filesPresenter_OnFilesCountChange;
            // This service-wide event also triggers a reload, so refreshes can start outside this
            // view.
            ServicesPresenter.UIService.AutomaticSeatingRefresh += ExamFilter_OnSearch;
        }

        private void View_OnGenerateReportsGvePdf(object sender, EventArgs e)
        {
            GenerateReportsGve(ReportExportType.Pdf);
        }

        private void _filesPresenter_OnFilesCountChange(int filesCount)
        {
            // Writes the new count onto the focused row and redraws the grid instead of querying
            // the data again.
            var currentItem = View.GridController.FocusedEntity;
            currentItem.LoadedFilesCount = filesCount;
            View.GridController.RefreshDataSource();
        }

        private void View_OnGenerateReportsGve(object sender, EventArgs e)
        {
            GenerateReportsGve(ReportExportType.Excel);
        }

        private void GenerateReportsGve(ReportExportType exportType)
        {
            // Nothing is generated without a selection; the user is asked to pick a station first.
            var stations = View.GridController.SelectedRows;
            if (!stations.Any())
            {
                View.ShowInfoMessage("Выберите ППЭ");
                return;
            }

            var folderDialog = new FolderBrowserDialog();
            DialogResult result = folderDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                try
                {
                    string pathName = folderDialog.SelectedPath;
                    GenerateGveReports(pathName, exportType);
                    // Declining leaves the reports on disk and only skips opening the folder.
                    bool open = View.ShowConfirmMessage("Отчеты успешно сформированы\nОткрыть папку с отчетами?", "");
                    if (open)
                    {
                        RbdSystem.OpenFolderInExplorer(pathName);
                    }
                }
                catch (Exception exception)
                {
                    Logger.GetLogger().Error(exception.Message, exception);
                    View.ShowErrorMessage(string.Format("При формировании отчетов возникла ошибка:\n\n{0}", exception.Message));
                }

                // Runs after both success and failure, so the grid shows any marks saved before an
                // error; cancelling the folder dialog skips it.
                LoadData();
            }
        }

        /// <summary>
        /// Works from the grid selection and exam filter as they stand at call time. The progress
        /// form is shown modeless over CurrentView, and DoEvents lets it paint before the generator
        /// runs synchronously.
        /// </summary>
        public void GenerateGveReports(string pathName, ReportExportType exportType)
        {
            var stations = View.GridController.SelectedRows;
            var selectedExamIds = View.ExamFilter.Exams;
            var ids = stations.Select(x => x.StationId).ToArray();
            var reportProgressForm = new ReportProgressForm();
            reportProgressForm.Show(CurrentView);
            Application.DoEvents();
            var generator = GveReportGeneratorFactory.Create(exportType);
            generator.OnProgressChange += reportProgressForm.SetProgress;
            generator.GenerateGveReports(ids, selectedExamIds, pathName, exportType);

            // Only exams whose ExamGlobalID is in the generator's SuccesfulExamIds are marked,
            // stamped with the current service time. Each station is re-read by id inside one
            // ActiveRecord session.
            using (new WaitWindow())
            using (new SessionScope())
            {
                foreach (var station in stations)
                {
                    var stationDomain = ActiveRecordBase<RbdStations>.Find(station.StationId);
                    var succesfulExamIds = generator.SuccesfulExamIds;
                    var stationExams = stationDomain.StationExams
                        .Where(x => succesfulExamIds.Contains(x.Exam.ExamGlobalID));
                    foreach (var exam in stationExams)
                    {
                        exam.AddPropertyGenerateReportGve(ServicesPresenter.DateTimeService.Now);
                    }
                }
            }
            reportProgressForm.Close();
        }

        private void View_OnLoadReportGveClick(object sender, EventArgs e)
        {
            var currentStation = View.GridController.FocusedEntity;
            var currentStationId = currentStation.StationId;
            var selectedExamIds = View.ExamFilter.Exams;
            _filesPresenter.ShowForm(CurrentView, currentStationId, selectedExamIds);
        }

        /// <summary>
        /// The search handler is attached when the view loads rather than in the constructor, so it
        /// reads ExamFilter from the loaded view.
        /// </summary>
        private void View_Load(object sender, EventArgs e)
        {
            View.ExamFilter.OnSearch += ExamFilter_OnSearch;
        }

        private void ExamFilter_OnSearch(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            // Loads data only for an Valnoren key with an MSSQL connection; otherwise the grid keeps
            // its previous contents.
            if (!ServicesPresenter.Key.IsValnoren || !ServicesPresenter.ConfigService.MssqlConnection) return;
            View.GridController.SetDataSource(GetData());
        }
    }
}
