/*
 * Presenter for the K-01A station reserving report. It requires an exam to be selected. It fetches
 * rows for that exam, the optional MOUO and ATE filters, the WantOnly flag and the report kind.
 * When rows exist, it looks up the exam to fill the wave, date and subject parameters; otherwise
 * it warns and returns null.
 */
using System;
using RBD.Client.Reporting;
using RBD.Client.Domain;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Reporting.MVP
{
    // K-01А Контроль резервирования ППЭ
    public class StationReservingReportPresenter : RBD.Client.Forms.Reporting.Planing.MVP.ReportPresenter<IStationReservingReport, Form>
    {
        public StationReservingReportPresenter(Type form) : base(form) { }
        // ссылочное имя отчета
        protected override string ReportName
        {
            get { return "K01A_StationReservingReport"; }
        }

		// проверки до запуска
		protected override bool CheckBeforeRunReport()
        {
            // The exam is the only required choice; SelectedMoyo and SelectedAte may stay null.
            if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен (этап, предмет, дата экзамена)");
                return false;
            }
            return true;
        }
        // формирование репорт сервиса для дальнейшей печати
        protected override RBD.Client.Services.Reporting.ReportingService Prepare()
        {
            // RerportKind goes to GetItems here and to the template as sv_grouptype.
            var items = StationReservingReport.GetItems(View.SelectedExam, View.SelectedMoyo, View.SelectedAte,
                View.WantOnly.Value, View.RerportKind);
            if (items.Length > 0)
            {
                // The exam record supplies the wave name, date and subject shown in the header.
                var exam = DatExams.Find(View.SelectedExam.Value);

                return ServicesPresenter.ReportingSerivce
                    .AddParam("sv_grouptype", (int)View.RerportKind)
                    .AddParam("sv_wantonly", View.WantOnly.Value)
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", (DateTime.Parse(exam.ExamDate)).ToShortDate())
                    .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                    .AddDataSource("reportItems", items);
            }
            else  //пусто
            {
                // Empty result: warns and returns null, so no ReportingService is built.
                DevExpress.XtraEditors.XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
        }
    }
}
