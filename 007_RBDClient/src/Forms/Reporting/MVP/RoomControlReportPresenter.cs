/*
 * Runs the K03 room control report. CheckBeforeRunReport stops the run with a message when the
 * view has no exam selected. Prepare loads the report rows using the view's report kind, exam,
 * MOUO and ATE filters. If any rows come back, it looks up the exam and builds the reporting
 * service with "0"/"1" flag parameters, header text and the rows as the "reportItems" data source.
 * With no rows it warns the user and returns null instead.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.MVP;
using Castle.ActiveRecord;
using RBD.Common.Extensions;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class RoomControlReportPresenter : ReportPresenter<IRoomControlReport, Form>
    {
        #region Конструктор
        public RoomControlReportPresenter(Type form)
            : base(form)
        {
        }
        #endregion

        #region Свойства
        /// <summary>
        /// Название отчета
        /// </summary>
        protected override string ReportName
        {
            get { return "K03_RoomControlReport"; }
        }
        #endregion

        #region Методы
        protected override bool CheckBeforeRunReport()
        {
            // Prepare passes SelectedExam to DatExams.Find and then reads the exam's wave, date
            // and subject, so an empty selection is rejected here.
            if (!View.SelectedExam.HasValue)
            {
                View.ShowInfoMessage("Выберите экзамен (этап, предмет, дата экзамена)");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {

            // Both SelectedMoyo and SelectedAte are passed, and either may be null, so the filter
            // rests on RerportKind and whichever value is set.
            var items = RoomControlReport.GetItems(View.RerportKind, View.SelectedExam, View.SelectedMoyo, View.SelectedAte);

            if (items.Length > 0)
            { 
            
                // The exam record supplies only header values: the wave name, the date and the
                // subject shown as "code - name".
                var exam = DatExams.Find(View.SelectedExam);

                // Flags are sent as "0"/"1" strings. sv_grouptype is "0" only for MOUO and "1" for
                // any other kind. The nullable flags are read with .Value, so the view must hold a
                // value in each or this throws.
                var s = ServicesPresenter.ReportingSerivce
                    .AddParam("sv_grouptype", View.RerportKind == ReportDataType.MOUO ? "0" : "1") // Признак детализации
                    .AddParam("sv_doublegroup", View.DoubleGroup.Value ? "1" : "0")
                    .AddParam("sv_stationdetailed", View.StationDetailed.Value ? "1" : "0")
                    .AddParam("sv_wantonly", View.WantOnly.Value ? "1" : "0")
                    .AddParam("wave", exam.WaveObjectCode.WaveName)
                    .AddParam("examDate", DateTime.Parse(exam.ExamDate).ToShortDate())
                    .AddParam("subject", exam.SubjectCode.SubjectCode + " - " + exam.SubjectCode.SubjectName)
                    .AddDataSource("reportItems", items);

                return s;

            }
            else
            {
                // An empty result shows a modal warning over the current view and returns null, so
                // no reporting service is handed back.
                XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
        }
        #endregion
    }
}
