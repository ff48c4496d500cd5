/*
 * Presenter for the ИС-05 in-auditorium essay report. CheckBeforeRunReport blocks runs that have
 * no selected exam. Prepare loads the report rows and the exam record, then either fills the
 * shared reporting service with header parameters and the rows, or warns the user and returns
 * null.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting.Opus;
using RBD.Client.Forms.Reporting.Opus;
using RBD.Client.Services.Reporting;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Extensions;
using Castle.ActiveRecord;
using RBD.Client.Forms.Reporting.Planing.MVP;

namespace RBD.Client.Forms.Reporting.Opus.MVP
{ /// <summary>
    /// Предеставлятель отчета "Ведомость проведения итогового сочинения (изложения) в кабинете ОО (места проведения)"
    /// </summary>
    public class OpusInAuditoriumSchoolReportPresenter : ReportPresenter<ISchoolTotalCheckReport, Form>
    {

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="form">The form.</param>
        public OpusInAuditoriumSchoolReportPresenter(System.Type form)
            : base(form)
        {
            View.DialogTitle = "ИС-05 Ведомость проведения итогового сочинения (изложения) в кабинете ОО (места проведения)";
            UseReportExportNewMethod = true;
        }

        /// <summary>
        /// Стредставляет название типового отчета
        /// </summary>
        protected override string ReportName
        {
            get { return "0P05_SchoolReportOpusInAuditorium"; }
        }

        /// <summary>
        /// Выполняет проверку параметров перед выполнением отчета
        /// </summary>
        /// <returns>Если проверка выполнена успешно - <c>True</c> иначе - <c>False</c></returns>
        protected override bool CheckBeforeRunReport()
        {
            // Prepare reads SelectedExam.Value, which throws InvalidOperationException when no
            // exam is chosen, so this check stops that case with a message first.
            if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            var items = OpusInAuditoriumSchoolReport.GetItems(View.SelectedExam.Value, View.SelectedMoyo, View.SelectedOy);

            // The exam record supplies the wave, date and subject for the header. It is loaded
            // before the emptiness check, so it is fetched even when no rows match.
            var currenexam = ActiveRecordBase<DatExams>.Find(View.SelectedExam);


            if (items.Length > 0)
            {
                // The subject joins code and name, so code 1 with name X becomes "1 - X". ExamDate
                // is a string parsed by DateTime.Parse, which throws if the text is not a valid
                // date.
                return ServicesPresenter.ReportingSerivce
                    .AddParam("RegionCode", ServicesPresenter.Key.RegionCode)
                    .AddParam("wave", currenexam.WaveObjectCode.WaveName)
                    .AddParam("examDate", System.DateTime.Parse(currenexam.ExamDate).ToShortDate())
                    .AddParam("subject",currenexam.SubjectCode.SubjectCode +" - "+ currenexam.SubjectCode.SubjectName)
                    .AddParam("sv_itemscount", items.Length)
                    .AddDataSource("reportItems", items);

            }
            // When no rows match, the user is warned and null is returned instead of a reporting
            // service.
            XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;

        }
    }
}
