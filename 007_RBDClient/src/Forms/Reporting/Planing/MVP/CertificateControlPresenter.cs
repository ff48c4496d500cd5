/*
 * Builds the К-11 certificate control report from an ISWorkerPlanReport view. CheckBeforeRunReport
 * requires a wave. Prepare loads worker rows for that wave, the exams, the selected Moyo and the
 * test type, and optionally blanks document data. It then derives display strings for the wave,
 * the exam date with its subjects, and the worker position, and hands them to the reporting
 * service; when no rows match it warns and returns null.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using System.Windows.Forms;
using RBD.Client.Services.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Common.Exceptions;
using RBD.Client.Reporting;
using RBD.Common.Extensions;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public class CertificateControlPresenter : ReportPresenter<ISWorkerPlanReport, Form>
    {
        public CertificateControlPresenter(Type form) : base(form)
        {
        }

        #region Overriden

        protected override string ReportName
        {
            get { return "K11_CertificateControlGek"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            if (!View.SelectedWave.HasValue)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            SWorkerCertControlItem[] arr = RBD.Client.Reporting.CertificateControlReport.GetItems(
                      View.SelectedWave.Value, View.ExamIds, View.SelectedMoyo,
                      5,
                      View.SelectedTestType);

            // When document filling is off, each row's document number and series are set to empty
            // strings before the report sees them.
            if (!View.IsDocumentFill)
            {
                arr.ToList().ForEach(x => x.DocumentNumber = x.DocumentSeries = string.Empty);
            }

            string wave = DatWaves.FindAll().First(x => x.Code == View.SelectedWave.Value).WaveName;
            // With a date chosen this yields "<short date> (A, B)", listing the subjects of
            // selected exams whose TestTypeCode is 4; without a date it is "Все".
            string subjects = View.SelectedExamDate != null ? DateTime.Parse(View.SelectedExamDate).ToShortDate() + " (" + string.Join(", ", DatExams.FindAll(View.ExamIds).Where(x => x.TestTypeCode == 4).Select(x => x.SubjectCode.SubjectCodeName).ToArray()) + ")" : "Все";
            string sworker = View.SelectedSWorkerPosition.HasValue ? RbdcSWorkerPositions.FindAll().First(x => x.SWorkerPositionCode == View.SelectedSWorkerPosition).SWorkerPositionName : "Все";

            // The lookups above run before this check, so the wave must resolve in DatWaves even
            // when no rows match.
            if (arr.Length > 0)
            {
                // school_group is passed as the string "1" or "0", not as a bool.
                return ServicesPresenter.ReportingSerivce
                    .AddParam("school_group", (View.SchoolGroup ? "1" : "0"))
                    .AddParam("wave", wave)
                    .AddParam("subjects", subjects)
                    .AddParam("sworker", sworker)
                    .AddDataSource("reportItems", arr);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }
        #endregion
    }
}
