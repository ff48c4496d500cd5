/*
 * Runs the K-08 report for one selected exam. ReportName picks the template, and
 * CheckBeforeRunReport stops the run when no exam is chosen. Prepare loads the report rows, the
 * exam record and the worker position list, and passes them to the reporting service as named
 * parameters plus the "reportItems" data source. When the exam has no rows, Prepare shows a
 * warning over the current view and returns null instead of a service.
 */
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Extensions;
using System;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using RBD.Client.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class TotalWorkerControlReportPresenter : ReportPresenter<ITotalWorkerControlReport, Form>
    {
        public TotalWorkerControlReportPresenter(Type form)
            : base(form)
        { }

        /// <summary>
        /// The template name depends on the distribution setting: the "_gia" variant when
        /// ConfigService.IsDistribGia9 is true, otherwise the plain K08 template.
        /// </summary>
        protected override string ReportName
        {
            get 
            {
                if (ConfigService.IsDistribGia9)
                    return "K08_TotalWorkerControlReport_gia";

                return "K08_TotalWorkerControlReport";
            }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Prepare dereferences SelectedExam.Value, so without a selected exam it would throw;
            // this check reports the problem to the user instead.
            if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен (этап, предмет, дата экзамена)");
                return false;
            }
            return true;
        }

        protected override Services.Reporting.ReportingService Prepare()
        {
            // The rows are fetched first, so an empty result stops the method before any position
            // or exam lookups run.
            var details = TotalWorkerControlReport.GetItems(View.SelectedExam.Value, CurrentView);
            if (details.Length > 0)
            {
                //должности - это коды
                RbdcSWorkerPositions[] positions = RbdcSWorkerPositions.FindAll().ToArray();
                // DateTime.Parse below reads the exam's stored date string and throws if that
                // string cannot be parsed.
                DatExams exam = DatExams.Find(View.SelectedExam);

                // The first eleven positions, in the order FindAll returns them, fill header
                // parameters dh1 to dh11, and any missing slots get empty strings.
                // sv_positionscount carries the full count, even above eleven. Example: with 3
                // positions, dh1–dh3 hold code names, dh4–dh11 are empty and the count is 3.
                return ReportingSerivce
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                    .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                    .AddParam("dh1", positions.Length >= 1 ? positions[0].GetCodeName() : string.Empty)
                    .AddParam("dh2", positions.Length >= 2 ? positions[1].GetCodeName() : string.Empty)
                    .AddParam("dh3", positions.Length >= 3 ? positions[2].GetCodeName() : string.Empty)
                    .AddParam("dh4", positions.Length >= 4 ? positions[3].GetCodeName() : string.Empty)
                    .AddParam("dh5", positions.Length >= 5 ? positions[4].GetCodeName() : string.Empty)
                    .AddParam("dh6", positions.Length >= 6 ? positions[5].GetCodeName() : string.Empty)
                    .AddParam("dh7", positions.Length >= 7 ? positions[6].GetCodeName() : string.Empty)
                    .AddParam("dh8", positions.Length >= 8 ? positions[7].GetCodeName() : string.Empty)
                    .AddParam("dh9", positions.Length >= 9 ? positions[8].GetCodeName() : string.Empty)
                    .AddParam("dh10", positions.Length >= 10 ? positions[9].GetCodeName() : string.Empty)
                    .AddParam("dh11", positions.Length >= 11 ? positions[10].GetCodeName() : string.Empty)
                    .AddParam("sv_positionscount", positions.Length)
                    .AddDataSource("reportItems", details);
            }
            else
            {
                XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Null means there is nothing to render; the user has already been told why.
                return null;
            }
        }
    }
}
