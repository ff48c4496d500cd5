/*
 * Builds the К-01В station-appointment report from the filters held by an
 * IStationAppointmentReport view. CheckBeforeRunReport requires an exam date. Prepare then loads
 * rows for the chosen report kind, exams and territory, resolves the wave and subject names, and
 * passes them with the rows to the shared reporting service. When no rows match the filter,
 * Prepare warns the user and returns null instead of a service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Services.Reporting;
using RBD.Client.MVP;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common.Extensions;
using RBD.Client.Reporting;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Client.Common.Entity.Reporting;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Reporting.Planing.MVP;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    public class StationExamsTechnologyPresenter : ReportPresenter<IStationAppointmentReport, Form>
    {
        public StationExamsTechnologyPresenter(Type form)
            : base(form)
        {
            View.SetWindowCaption("К-01В Контроль назначения ППЭ (технологии проведения)");
        }

        #region Overriden

        protected override string ReportName
        {
            get { return "K01B_StationExamsTechnology"; }
        }
        
        protected override bool CheckBeforeRunReport()
        {
            // The date is a string set by the view; it stays null until the user picks one in the
            // dialog.
            if (View.SelectedExamDate == null)
            {
                View.ShowInfoMessage("Выберите дату экзамена");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            // Фильтр по выбранной дате
            List<StationExamsTechnologyItem> arr = RBD.Client.Reporting.StationExamsTechnology.GetItems(View.RerportKind, View.ExamIds, View.SelectedGovernment, View.SelectedArea);

            // This runs before the empty check, so SelectedWave must hold a code present in
            // DatWaves even when no rows come back; Value and First throw otherwise.
            string wave = DatWaves.FindAll().First(x => x.Code == View.SelectedWave.Value).WaveName;

            if (arr.Count > 0)
            {
                // Заголовки по предметам
                string SubjectHeaders = RBD.Client.Reporting.StationAppointment.GetSubjectsString(View.ExamIds);

                // This is an enum comparison: only kinds whose underlying value is above
                // GetPrintQr are reordered by AreaCode, and GetPrintQr itself keeps the order
                // GetItems returned.
                if (View.RerportKind > ReportDataType.GetPrintQr)
                {
                    arr = arr.OrderBy(x => x.AreaCode).ToList();
                }
                // Without a subject choice, the subjectName parameter is passed as null.
                string selectedSubject = View.SelectedSubjectCode.HasValue
                                             ? DatSubjects.Find(View.SelectedSubjectCode.Value).SubjectName
                                             : null;

                // examDate is parsed from the view's string with the current culture and
                // reformatted through ToShortDate; the report kind goes over as its integer value.
                return ServicesPresenter.ReportingSerivce
                    .AddParam("wave", wave)
                    .AddParam("examDate", DateTime.Parse(View.SelectedExamDate).ToShortDate())
                    .AddParam("sv_reportkind", (int)View.RerportKind)
                    .AddParam("subjectHeaders", SubjectHeaders)
                    .AddParam("subjectName", selectedSubject)
                    .AddDataSource("reportItems", arr);
            }
            else
            {
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }
        #endregion
    }
}
