using System;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using RBD.Client.Domain;
using RBD.Common.Extensions;
using RBD.Client.Extensions;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity.Reporting.Opus;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{
    /// <summary>
    /// Builds the participants-by-school report for one exam, filtered by Moyo, Ate and Oy.
    /// </summary>
    public class ParticipantBySchoolPresenter : ReportPresenter<IParticipantBySchoolReport, Form>
    {
        public ParticipantBySchoolPresenter(Type form)
            : base(form)
        {
        }

        protected override string ReportName
        {
            get
            {
                return "OP01_ParticipantBySchool";
            }
        }

        protected override bool CheckBeforeRunReport()
        {
            if (View.SelectedExam == null)
            {
                View.ShowInfoMessage("Выберите экзамен");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            // Value is safe because CheckBeforeRunReport has already returned false for a null
            // exam.
            var items = ParticipantBySchoolReport.GetItems(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedAte, View.SelectedOy);
            DatExams exam = ActiveRecordBase<DatExams>.Find(View.SelectedExam);
            // With no rows the user is warned and null is returned, so no report is built.
            if (items.Length > 0)
                return ServicesPresenter.ReportingSerivce
                    .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                    .AddParam("subject", exam.SubjectCode.SubjectCode + @" - " + exam.SubjectCode.SubjectName)
                    .AddParam("sv_reportkind", (int)View.RerportKind)
                    .AddParam("sv_itemscount", items.Length)
                    .AddDataSource("reportItems", items);
            else
            {
                XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }
    }
}
