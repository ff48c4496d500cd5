/*
 * Builds the ПЛ-06А report from the filters on the IPl06aReport view. CheckBeforeRunReport
 * requires a wave, because Prepare reads SelectedWave.Value. Prepare loads the report rows and
 * resolves display strings for the wave, the exam date with its subjects and the worker position.
 * It passes these with the rows to ReportingSerivce, or warns and returns null when no row
 * matches.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using System.ServiceModel;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    /// <summary>
    /// Представление ПЛ-06А Графики прибытия на всех ППЭ
    /// </summary>
    public class Pl06aPresenter : ReportPresenter<IPl06aReport, Form>
    {
        public Pl06aPresenter(Type form) : base(form) { }

        protected override string ReportName
        {
            get { return "PL06A_SWorkerPlan"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            // With no wave the user is prompted and false is returned, since the later code
            // dereferences SelectedWave.
            if (View.SelectedWave == null)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            var items = Pl06aReport.GetItems(View.SelectedWave.Value, View.ExamIds, View.SelectedMoyo, View.SelectedStation,
                                                      View.SelectedSchool, View.SelectedSWorkerPosition,
                                                      View.SelectedTestType);
            // First throws if no wave record has the selected code.
            var wave = DatWaves.FindAll().First(x => x.Code == View.SelectedWave.Value).WaveName;
            // With a date chosen, the header is the parsed date followed by the comma-separated
            // subject names of the selected exams of SelectedTestType in parentheses; with no date
            // it is "Все".
            var date = View.SelectedExamDate != null ? DateTime.Parse(View.SelectedExamDate).ToShortDate()
                + " (" + string.Join(", ", DatExams
                     .FindAll(View.ExamIds)
                     .Where(x => x.TestTypeCode == (int)View.SelectedTestType)
                     .Select(x => x.SubjectCode.SubjectCodeName)
                     .ToArray())
                + ")"
                : "Все";
            // A null position means no position filter and is shown as "Все".
            var positionName = View.SelectedSWorkerPosition != null
                                ? RbdcSWorkerPositions.FindAll().First(x => x.SWorkerPositionCode == View.SelectedSWorkerPosition).SWorkerPositionName
                                : "Все";

            // An empty result shows a warning owned by the current view and returns null instead
            // of a service.
            if(items.Length > 0)
            {
                return ReportingSerivce
                    .AddParam("wave", wave)
                    .AddParam("subjects", date)
                    .AddParam("sworker", positionName)
                    .AddParam("sv_reportkind", (int)View.RerportKind)
                    .AddDataSource("reportItems", items);
            }
            else
            {
                XtraMessageBox.Show((IWin32Window)CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
        }
    }
}
