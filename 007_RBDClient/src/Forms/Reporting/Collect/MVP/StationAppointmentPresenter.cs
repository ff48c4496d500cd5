/*
 * Builds the K01B station-appointment report, and CheckBeforeRunReport requires an exam date.
 * Prepare gathers detail rows for the report kind, selected exams, government and area, and looks
 * up the wave name. When rows exist, it adds a subject header string built from the exams, then
 * returns the reporting service with all parameters and the rows. With no rows it shows a warning
 * and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Dialogs;

using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Extensions;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    public class StationAppointmentPresenter : ReportPresenter<IStationAppointmentReport, System.Windows.Forms.Form>
    {
        public StationAppointmentPresenter(Type form) : base(form)
        {
            View.SetWindowCaption("К-01Б Контроль назначения ППЭ");
        }

        protected override string ReportName
        {
            get { return "K01B_StationAppointment"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            if (View.SelectedExamDate == null)
            {
                View.ShowInfoMessage("Выберите дату экзамена");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
        	// Government and area are passed as selected; unlike the K09 presenter, the territory
        	// filter stays visible here.
        	List<DetailAppointmentItem> items = StationAppointment.GetItems(View.RerportKind, View.ExamIds, View.SelectedGovernment, View.SelectedArea);

            // Throws if SelectedWave is empty or no wave has that code.
            string waveName = DatWaves.FindAll().First(x => x.Code == View.SelectedWave.Value).WaveName;

            if (items.Count > 0)
            {
                // Built only when there are rows, so an empty result skips this query.
                string subjects = StationAppointment.GetSubjectsString(View.ExamIds);

                return ServicesPresenter.ReportingSerivce.AddParam("wave", waveName)
                    .AddParam("examDate", DateTime.Parse(View.SelectedExamDate).ToShortDate())
                    .AddParam("sv_reportkind", (int)View.RerportKind)
                    .AddParam("subjectHeaders", subjects)
                    .AddDataSource("reportItems", items);
            }
            else
                DevExpress.XtraEditors.XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                                                            "Предупреждение", 
                                                            System.Windows.Forms.MessageBoxButtons.OK, 
                                                            System.Windows.Forms.MessageBoxIcon.Warning);

            return null;
        }
    }
}
