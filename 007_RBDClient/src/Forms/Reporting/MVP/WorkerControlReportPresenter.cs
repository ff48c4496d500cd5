/*
 * Builds the K-04 report on staff who prepare and run the exam: it checks that an exam date is
 * chosen, collects the matching exams, loads the report rows and packs the rows and header values
 * into a ReportingService. The three overrides feed the shared ReportPresenter flow. Every filter
 * is read from the View at the moment each member runs, so the result follows whatever the form
 * holds then.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Для формы отчета  К-04 Контрольный лист учета подготовки и проведения ГИА работниками ППЭ (II этап)
    /// </summary>
    public class WorkerControlReportPresenter : Planing.MVP.ReportPresenter<IWorkerControlReport, Form>
    {
        public WorkerControlReportPresenter(Type form) : base(form) { }

        /// <summary>
        /// The template name depends on the IsDistribGia9 config flag: true selects the "_gia"
        /// layout, false the plain one.
        /// </summary>
        protected override string ReportName
        {
            get
            {
                if (ServicesPresenter.ConfigService.IsDistribGia9)
                    return "K04_WorkerControlReport_gia";
                else
                    return "K04_WorkerControlReport";
            }
        }

        /// <summary>
        /// The exam date is the only filter checked here. With no date it shows a message and
        /// returns false; otherwise it returns true.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            if (View.SelectedExamDate == null)
            {
                View.ShowInfoMessage("Выберите этап и дату проведения экзамена");
                return false;
            }

            return true;
        }

        protected override ReportingService Prepare()
        {
            // Takes the global IDs of exams with the chosen test type and date. When SelectedExam
            // is null, every such exam is kept; otherwise only those with that ID. The array can
            // be empty.
            var exams = DatExams.FindAll()
                .Where(x => x.TestTypeCode == (int)View.SelectedTestType)
                .Where(x => x.ExamDate == View.SelectedExamDate)
                .Where(x => View.SelectedExam == null || x.ExamGlobalID == View.SelectedExam)
                .Select(c => c.ExamGlobalID)
                .ToArray();
            // The rows are loaded from the date, the exam IDs, the MSU and ATE selections, the
            // test type and the current view.
            WorkerControlItem[] reportItems = WorkerControlReport.GetItems(View.SelectedExamDate, exams, View.SelectedMoyo, View.SelectedAte, View.SelectedTestType,CurrentView);
            // When no rows match, a warning box is shown and null is returned instead of a
            // service, so no parameters are built.
            if (reportItems.Length == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            // Worker positions with codes 12 and 13 are left out. The rest keep the order FindAll
            // returns, and that order decides which position fills each dhN column.
            RbdcSWorkerPositions[] dh = RbdcSWorkerPositions.FindAll().Where(x => !new[] { 12, 13 }.Contains(x.SWorkerPositionCode)).ToArray();
            // Joins the subject names of the chosen exam with ", ". It is an empty string when no
            // single exam is selected.
            string subjects = View.SelectedExam.HasValue
                              ? string.Join(", ", DatExams.FindAll().Where(x => x.ExamGlobalID == View.SelectedExam.Value).Select(x => x.SubjectCode.SubjectCodeName).ToArray())
                              : string.Empty;
            // "subjects" lists every subject in the wave and date for the chosen test type, and
            // "subject" lists only the chosen exam's. dh1..dh11 take the first eleven positions,
            // and slots beyond the count are empty. For example, 8 positions leave dh9–dh11 empty
            // and send sv_positionscount = 8. The three flags are read with .Value and sent as "1"
            // or "0". The report kind is sent as its int value.
            ReportingService reportingSerivce = ServicesPresenter.ReportingSerivce
                .AddParam("wave", DatWaves.Find(View.SelectedWave).WaveName)
                .AddParam("examDate", DateTime.Parse(View.SelectedExamDate).ToShortDate())
                .AddParam("subjects", string.Join(", ", DatSubjects.FindAllInWaveAndDate(View.SelectedWave.Value, View.SelectedExamDate)
                                                                   .Where(x => x.TestTypeCode == (int)View.SelectedTestType)
                                                                   .Select(s => s.SubjectCodeName).ToArray()))
                .AddParam("subject", subjects)
                .AddParam("dh1", dh.Length >= 1 ? dh[0].GetCodeName() : string.Empty)
                .AddParam("dh2", dh.Length >= 2 ? dh[1].GetCodeName() : string.Empty)
                .AddParam("dh3", dh.Length >= 3 ? dh[2].GetCodeName() : string.Empty)
                .AddParam("dh4", dh.Length >= 4 ? dh[3].GetCodeName() : string.Empty)
                .AddParam("dh5", dh.Length >= 5 ? dh[4].GetCodeName() : string.Empty)
                .AddParam("dh6", dh.Length >= 6 ? dh[5].GetCodeName() : string.Empty)
                .AddParam("dh7", dh.Length >= 7 ? dh[6].GetCodeName() : string.Empty)
                .AddParam("dh8", dh.Length >= 8 ? dh[7].GetCodeName() : string.Empty)
                .AddParam("dh9", dh.Length >= 9 ? dh[8].GetCodeName() : string.Empty)
                .AddParam("dh10", dh.Length >= 10 ? dh[9].GetCodeName() : string.Empty)
                .AddParam("dh11", dh.Length >= 11 ? dh[10].GetCodeName() : string.Empty)
                .AddParam("sv_positionscount", dh.Length)
                .AddParam("sv_stationdetailed", View.StationDetailed.Value ? "1" : "0")
                .AddParam("sv_doublegroup", View.DoubleGroup.Value ? "1" : "0")
                .AddParam("sv_wantonly", View.WantOnly.Value ? "1" : "0")
                .AddParam("sv_grouptype", (int)View.RerportKind)
                .AddDataSource("reportItems", reportItems);

            return reportingSerivce;
        }
    }
}
