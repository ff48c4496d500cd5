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
    /// Builds the total check report for one exam, optionally narrowed by Moyo and Oy.
    /// </summary>
    public class SchoolReportTotalCheckPresenter : ReportPresenter<ISchoolTotalCheckReport, Form>
    {
        public SchoolReportTotalCheckPresenter(Type form)
            : base(form)
        {
            View.DialogTitle = "ИС-04 Списки распределения участников по ОО (местам проведения)";
        }

        protected override string ReportName
        {
            get
            {
                return "0P04_SchoolReportTotalCheck";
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
            // SelectedExam.Value is safe here only because CheckBeforeRunReport has already
            // rejected a null exam.
            var items = TotalCheckSchoolReport.GetItems(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedOy);
            DatExams exam = ActiveRecordBase<DatExams>.Find(View.SelectedExam);
            // An empty result shows a warning and returns null instead of producing an empty
            // report.
            if (items.Length > 0)
                return ServicesPresenter.ReportingSerivce
                    .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                    .AddParam("subject", exam.SubjectCode.SubjectCode + @" - " + exam.SubjectCode.SubjectName)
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
