/*
 * Prepares the PL06_SWorkerPlan report from the filters held by the view. CheckBeforeRunReport is
 * the only place that rejects an empty wave, and Prepare reads SelectedWave.Value without checking
 * it again. Prepare loads the rows and turns the wave, exam date and position filters into display
 * strings. It then returns the reporting service with those parameters and rows, or shows a
 * warning and returns null when no row matches.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public class SWorkerPlanPresenter : ReportPresenter<ISWorkerPlanReport, System.Windows.Forms.Form>
    {
        public SWorkerPlanPresenter(System.Type form) : base(form) { }
        
        protected override string ReportName
        {
            get { return "PL06_SWorkerPlan"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Without a wave no report is built, and the user is asked to choose one.
            if (!View.SelectedWave.HasValue)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }
            return true;
        }

        protected override RBD.Client.Services.Reporting.ReportingService Prepare()
        {
            SWorkerPlanItem[] reportItems = RBD.Client.Reporting.SWorkerPlanReport.GetItems(View.SelectedWave.Value, View.ExamIds, View.SelectedMoyo, View.SelectedSWorkerPosition, View.SelectedTestType);

            // First throws if no wave in DatWaves has the selected code.
            var wave = DatWaves.FindAll().First(x => x.Code == View.SelectedWave.Value).WaveName;

            // With an exam date, this is the date followed by the comma-separated subject names of
            // the exams in ExamIds whose test type equals SelectedTestType; without a date it is
            // "Все".
            var subjects = (View.SelectedExamDate != null)
                ? DateTime.Parse(View.SelectedExamDate).ToShortDate() + " (" + string.Join(", ", (from exam in DatExams.FindAll(View.ExamIds) where exam.TestTypeCode == (int)View.SelectedTestType select exam.SubjectCode.SubjectCodeName).ToArray()) + ")"
                : "Все";

            // First throws when the selected position code is not among RbdcSWorkerPositions.
            var sworker = View.SelectedSWorkerPosition.HasValue
                ? RbdcSWorkerPositions.FindAll().First(x => x.SWorkerPositionCode == View.SelectedSWorkerPosition).SWorkerPositionName
                : "Все";

            if (reportItems.Length > 0)
            {
                // SchoolGroup is passed as the string "1" or "0".
                return ServicesPresenter.ReportingSerivce.AddParam("school_group", View.SchoolGroup ? "1" : "0")
                           .AddParam("wave", wave)
                           .AddParam("subjects", subjects)
                           .AddParam("sworker", sworker)
                           .AddDataSource("reportItems", reportItems);
            }

            DevExpress.XtraEditors.XtraMessageBox.Show(CurrentView,
                "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                "Предупреждение",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Returns null after the warning instead of building an empty report.
            return null;
        }
    }
}
