/*
 * Drives the exam-date report form. On Load it fills the wave list and a GIA list that holds only
 * Gia9 and Gia11. Before a run it checks that a wave and a GIA form are chosen. It then queries
 * rows with the view's filters and, if any are found, gives the reporting service the wave label,
 * the GIA description, the report kind, caret-joined subject headers and the rows.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Common.Enums;
using System.Linq;
using System.Web;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Services.Reporting;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    /// <summary>
    /// Представление формы отчета по датам экзаменов
    /// </summary>
    public class ExamDatePresenter : ReportPresenter<IExamDateReport, Form>
    {
        public ExamDatePresenter(Type form) : base(form)
        {

            // Hooks the list-filling handler, so the wave and GIA choices are set each time the
            // view raises Load.
            View.Load += View_OnLoad;
        }

        public void View_OnLoad(object sender, EventArgs e)
        {
            // Gia.None is deliberately left out of the list; CheckBeforeRunReport rejects it
            // anyway.
            View.WavesList = DatWaves.FindNameEntityAll();
            // Each entry pairs the enum's integer value with its description text.
            View.GiaList = new List<INameEntity<int>>(
                new[]
                    {
                        new NameEntity<int>((int) RBD.Common.Enums.Gia.Gia9, Gia.Gia9.GetDescription()),
                        new NameEntity<int>((int) RBD.Common.Enums.Gia.Gia11, Gia.Gia11.GetDescription()),
                    });
        }

        protected override string ReportName
        {
            get { return "SB09_ExamDate"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Both checks run before anything is shown, so a missing wave and a missing GIA form
            // come out as one message of two newline-separated lines; the method returns true only
            // when no problem was added.
            var problems = new List<string>();

            if (!View.SelectedWave.HasValue) problems.Add("Выберите этап");
            if (View.SelectedGia == Gia.None) problems.Add("Выберите форму ГИА");

            if (problems.Count > 0) View.ShowInfoMessage(string.Join("\n", problems.ToArray()));

            return problems.Count == 0;
        }

        /// <summary>
        /// Formats one header label per schedule item, e.g. code 2 and name Math give "2 - Math".
        /// </summary>
        private static Func<ExamDateScheduleItem, string> GetSubject =
            x => string.Format("{0} - {1}", x.SubjectCode, x.SubjectName);

        protected override ReportingService Prepare()
        {
            var items = ExamDateReport.GetItems(View.SelectedWave.Value, View.SelectedGia, View.SelectedGovernment, View.SelectedArea, View.SelectedSchool, View.PExamType);

            if (items.Length > 0)
            {
                var wave = ActiveRecordBase<DatWaves>.Find(View.SelectedWave.Value);
                // Distinct drops repeated labels and keeps the first-seen order, then "^" joins
                // them, e.g. two Math items and one Russian give "2 - Math^1 - Russian".
                var subjects =
                    String.Join("^",
                                ExamDateReport.GetSchedule(View.SelectedWave.Value, View.SelectedGia).Select(GetSubject).Distinct().
                                    ToArray());

                return ServicesPresenter.ReportingSerivce.AddParam("wave", wave.WaveGlobalID + " - " + wave.WaveName).AddParam(
                    "giatype",
                    View.SelectedGia.GetDescription())
                    .AddParam("sv_reportkind", (int)View.RerportKind)
                    .AddParam("subjectHeaders", subjects).AddDataSource
                    ("reportItems",
                     items);
            }
            else
            {
                // After the warning, null is returned in place of a configured service.
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

    }
}
