/*
 * Presenter for the K-09 report on how exam-station auditoriums are filled. It requires an exam
 * date and a wave, and then Prepare queries the report items for the selected exam ids. Prepare
 * looks up the wave's name by its code and passes the wave, the formatted exam date, the report
 * kind and the items to the reporting service. When the query returns no rows, it shows a warning
 * box instead and returns null.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Domain.Base;
using RBD.Client.Reporting.ReportQueries;
using RBD.Client.Services.Reporting;
using RBD.Common.Extensions;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    public class FillAuditoriumControlPresenter : ReportPresenter<IStationAppointmentReport, System.Windows.Forms.Form>
    {
        /// <summary>
        /// Sets the window caption and hides the territory filter.
        /// </summary>
        public FillAuditoriumControlPresenter(Type form)
            : base(form)
        {
            View.SetWindowCaption("К-09 Контроль заполнения аудиторий ППЭ");
            View.HideTerritoryFilter();
        }

        protected override string ReportName
        {
            get { return "K09_FillAuditoriumsControlReport"; }
        }

        /// <summary>
        /// An exam date and a wave are required because Prepare parses the date and looks the
        /// wave up.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            if (View.SelectedExamDate == null)
            {
                View.ShowInfoMessage("Выберите дату экзамена");
                return false;
            }
            if (View.SelectedWave == null)
            {
                View.ShowInfoMessage("Выберите волну");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            // The query runs before any result check and is filtered only by View.ExamIds.
            FillAuditoriumControlItem[] items = new FillAuditoriumsControlReportQuery(View.ExamIds).Execute();

            // First throws if no wave matches the selected code; CheckBeforeRunReport has made sure
            // a wave is selected.
            string waveName = DatWaves.FindAll().First(x => x.Code == View.SelectedWave.Value).WaveName;

            // DateTime.Parse uses the current culture and throws if the selected date string
            // cannot be parsed. The report kind is passed as its integer value.
            if (items.Any())
                return ServicesPresenter.ReportingSerivce.AddParam("wave", waveName)
                    .AddParam("examDate", DateTime.Parse(View.SelectedExamDate).ToShortDate())
                    .AddParam("sv_reportkind", (int)View.RerportKind)
                    .AddDataSource("reportItems", items);
            else
                DevExpress.XtraEditors.XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", 
                    "Предупреждение", 
                    System.Windows.Forms.MessageBoxButtons.OK, 
                    System.Windows.Forms.MessageBoxIcon.Warning);

            // Reached only when the query returned no items, since the other branch returns the
            // configured service.
            return null;
        }
    }
}
