/*
 * Builds the PL03 report on station workers. The station selector is hidden, and a run needs both
 * an exam date and a worker category other than None. Prepare derives the wave label and the
 * subject names from the selected exams. It fetches items filtered by positions, exams, Moyo, Ate,
 * worker type and stations. It returns the reporting service with these values, or warns over the
 * current view and returns null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Reporting;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public class SWorkerExPresenter : ReportPresenter<ISWorkerExReport, System.Windows.Forms.Form>
    {
        public SWorkerExPresenter(Type form) : base(form)
        {
            View.StationsSelectorVisible = false;
        }

        /// <summary>
        /// Predicate over exams that subclasses may override; the default accepts every exam.
        /// </summary>
        protected virtual Func<DatExams, bool> ExamFilter
        {
            get { return exam => true; }
        }

        protected override string ReportName
        {
            get { return "PL03_SWorkerEx"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            if (View.SelectedExamDate == null)
            {
                View.ShowInfoMessage("Выберите дату экзамена");
                return false;
            }

            if (View.SWorkerType == StationWorkerType.None)
            {
                View.ShowInfoMessage("Выберите категорию работников");
                return false;
            }

            return true;
        }

        protected override ReportingService Prepare()
        {
            // The wave is looked up by exam date twice and shown as its code and name joined by "
            // - ", so code 1 and name X give "1 - X".
            var wave = DatWaves.FindWaweByDate(View.SelectedExamDate).Code + " - " +
                       DatWaves.FindWaweByDate(View.SelectedExamDate).WaveName;

            IEnumerable<DatSubjects> subjects = DatExams.FindAll(View.ExamIds).Select(x => x.SubjectCode);

            // Subject names of the selected exams, one entry per exam, joined with a comma and a
            // space, so two exams of the same subject list it twice.
            string subj = string.Join(", ", subjects.Select(s => s.SubjectName).ToArray());

            var items = SWorkerExReport.GetItems(View.SelectedPositions, View.ExamIds, View.SelectedMoyo, View.SelectedAte, View.SWorkerType, View.SelectedStations);

            if (items.Length > 0)
            {
                return ServicesPresenter.ReportingSerivce.AddParam("wave", wave)
                    .AddParam("examDate", DateTime.Parse(View.SelectedExamDate).ToShortDate())
                    .AddParam("subjects", subj)
                    .AddParam("sv_reportkind", (int)View.RerportKind)
                    .AddParam("sv_workertype", (int)View.SWorkerType)
                    .AddDataSource("reportItems", items);
            }
            else
            {
                // The warning is owned by CurrentView, and null tells the caller there is nothing
                // to report.
                DevExpress.XtraEditors.XtraMessageBox.Show(CurrentView, "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                                                            "Предупреждение",
                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                            System.Windows.Forms.MessageBoxIcon.Warning);

                return null;
            }
        }
    }
}
