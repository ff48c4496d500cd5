/*
 * Drives the K-13 report. On view load it fills the wave list, and before running it requires a
 * wave to be chosen. In Prepare it fetches report rows for that wave and the optional government,
 * area, school and results flag, then hands them to the reporting service with header parameters.
 * An empty result shows a warning and returns null, and more than 5000 rows prompts the user to
 * trim, run in full or cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting.Collect;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.Collect.MVP
{
    public class ExamDateControlResultPresenter : ReportPresenter<IExamDateControlResultReport, Form>
    {
        public ExamDateControlResultPresenter(Type form) : base(form)
        {
            // Subscribed in the constructor, so the waves load when the form raises Load through
            // the view's forwarded event.
            View.Load += View_OnLoad;
        }

        public void View_OnLoad(object sender, EventArgs e)
        {
            View.WavesList = DatWaves.FindNameEntityAll();
        }

        protected override string ReportName
        {
            get { return "K13_ExamDateControlResult"; }
        }

        /// <summary>
        /// Messages are gathered in a list so that further checks would be shown together in one
        /// notice; the method returns true only when the list is empty.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            List<string> messages = new List<string>();

            if (!View.SelectedWave.HasValue)
                messages.Add("Выберите этап");

            if (messages.Count > 0)
                View.ShowInfoMessage(String.Join("\n", messages.ToArray()));

            return messages.Count == 0;
        }

        protected override ReportingService Prepare()

        {
            // Value throws if no wave is chosen, so this depends on the wave check having passed.
            ExamDateItem[] data = ExamDateControlResultReport.GetItems(View.SelectedWave.Value, View.SelectedGovernment, View.SelectedArea,
                                                                         View.SelectedSchool, View.OnlyWithoutResults);
            if (data.Length > 0)

            {
                DatWaves wave = DatWaves.Find(View.SelectedWave.Value);
                // Each schedule entry becomes "code - name", duplicates are removed and the rest
                // are joined with ^; for example, two entries for the same subject yield a single
                // "code - name" part.
                String subjectInfo = String.Join("^", ExamDateControlResultReport.GetSchedule(View.SelectedWave.Value).Select(x => x.SubjectCode + " - " + x.SubjectName).Distinct().ToArray());

                // Yes keeps the first 5000 rows (7200 rows become 5000), No keeps all of them, and
                // Cancel returns null so no data is passed on.
                if (data.Length > 5000)
                {
                    DialogResult res =
                         XtraMessageBox.Show(CurrentView, String.Format("Количество строк отчета: {0}. Формирование отчета может занять значительное время. \n\nНажмите Да если хотите вывести в отчете первые 5000 строк.\nНажмите Нет, если вы хотите сформировать отчет полностью.\nНажмите Отмена, чтобы прервать формирование отчета.", data.Length), "Внимание",
                                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (res == DialogResult.Yes)
                    {
                        data = data.Take(5000).ToArray();
                    }
                    if (res == DialogResult.Cancel)
                    {
                        return null;
                    }
                }
                // The wave header combines the global id and name, and the report kind is passed
                // as the enum's integer value.
                return ServicesPresenter.ReportingSerivce.AddParam("wave", wave.WaveGlobalID + " - " + wave.WaveName).AddParam("sv_reportkind",(int)View.RerportKind).AddParam("subjectHeaders", subjectInfo)
                                        .AddDataSource("reportItems", data);
            }

            // Reached only when the query returned no rows.
            XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;

        }
    }
}
