/*
 * Fills the wave selector on load, then validates the selection and turns the filtered result rows
 * into a report. On load, every wave whose name contains "основной" or "досрочный" is folded into
 * one combined entry placed first, and each other wave is listed on its own. CheckBeforeRunReport
 * requires a selected wave. Prepare then fetches rows for the view's filters and lets the user
 * trim a result of more than 5000 rows. It binds the rows and header parameters to the shared
 * reporting service, or returns null when there is nothing to show or the user cancels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using DevExpress.XtraEditors;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class PResultReportPresenter : ReportPresenter<IPResultReport, Form>
    {
        public PResultReportPresenter(Type form)
            : base(form)
        {
            // Subscribing here fills the wave list each time the view loads, before the user can
            // pick a wave.
            View.Load += View_OnLoad;
        }

        public void View_OnLoad(object sender, EventArgs e)
        {
            List<INameEntity<int>> nameEntities = DatWaves.FindNameEntityAll();

            List<NameEntity<String>> result = new List<NameEntity<String>>();
            List<string> osnovnoyCodes = new List<string>();
            List<string> osnovnoyNames = new List<string>();

            foreach (INameEntity<Int32> item in nameEntities)
            {
                // ToLower makes the test case-insensitive, and IndexOf matches substrings, so any
                // name containing either word anywhere joins the combined entry.
                if (item.Name.ToLower().IndexOf("основной") != -1 || item.Name.ToLower().IndexOf("досрочный") != -1)
                {
                    osnovnoyCodes.Add(item.ID.ToString());
                    osnovnoyNames.Add(item.Name);
                }
                else
                    result.Add(new NameEntity<string>() { ID = item.ID.ToString(), Name = item.Name});

            }
            // The combined entry is inserted even when no wave matched. Example: waves 1
            // "Основной" and 3 "Досрочный" give ID "1,3" and Name "Основной + Досрочный".
            result.Insert(0, new NameEntity<string>() { ID = String.Join(",", osnovnoyCodes.ToArray()), Name = String.Join(" + ", osnovnoyNames.ToArray()) });

            // Cast converts the concrete NameEntity list to the interface-typed list that the view
            // property takes.
            View.WavesList = result.Cast<INameEntity<string>>().ToList();
        }

        protected override string ReportName
        {
            get { return "R01_PResult"; }
        }

        protected override bool CheckBeforeRunReport()
        {
            if (View.SelectedWave==null)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            // SelectedWave is passed as the entry's ID string, so for the combined entry it is the
            // comma-joined list of codes.
            var items=RBD.Client.Reporting.PResultReport.GetItems(View.SelectedWave,View.SelectedMoyo,View.SelectedAte,View.SelectedOy,View.IsLimitPotencial);
            if (items.Length>0)
            {
                // Above 5000 rows the user chooses. Yes keeps the first 5000 rows, No keeps every
                // row, and Cancel returns null so that no report is built.
                if (items.Length > 5000)
                {
                    var resultDialog = XtraMessageBox.Show(CurrentView,
                                                           String.Format(
                                                               "Количество строк отчета: {0}. Формирование отчета может занять значительное время. \n\nНажмите Да если хотите вывести в отчете первые 5000 строк.\nНажмите Нет, если вы хотите сформировать отчет полностью.\nНажмите Отмена, чтобы прервать формирование отчета.",
                                                               items.Length), "Внимание", MessageBoxButtons.YesNoCancel,
                                                           MessageBoxIcon.Warning);

                    if (resultDialog == DialogResult.Yes)
                    {
                        items = items.Take(5000).ToArray();
                    }
                    if (resultDialog == DialogResult.Cancel)
                    {
                        return null;
                    }
                }




                // The Gia9 subject data supplies both sv_subjcount and the fifteen column headers
                // dh1 to dh15, which read indexes 0 to 14.
                var dataSubj = SharedReportData.GetSubjects(Gia.Gia9, null);

                // Picks each wave whose code appears as a substring of SelectedWave and joins
                // their names with " + ". For example, "1,3" yields the names of the waves coded 1
                // and 3.
                string waveReportName =
                    String.Join(" + ",
                                (from x in DatWaves.FindAll()
                                 where (View.SelectedWave.IndexOf(x.Code.ToString()) != -1)
                                 select x.WaveName
                                ).ToArray());

                

                // limitpotencial maps null to "все участники", Special to "специализированный" and
                // any other value to "обычный". sv_grouptype sends the report kind as its integer
                // value.
                return  ServicesPresenter.ReportingSerivce
                    .AddParam("sv_subjcount", dataSubj.Count)
                    .AddParam("sv_grouptype", (Int32) (View.RerportKind))
                    .AddParam("wave", waveReportName)
                    .AddParam("limitpotencial", View.IsLimitPotencial != null ? View.IsLimitPotencial == LimitPotencial.Special ? "специализированный" : "обычный" : "все участники")
                    .AddParam("dh1", SharedReportData.GetHeader(dataSubj, 0))
                    .AddParam("dh2", SharedReportData.GetHeader(dataSubj, 1))
                    .AddParam("dh3", SharedReportData.GetHeader(dataSubj, 2))
                    .AddParam("dh4", SharedReportData.GetHeader(dataSubj, 3))
                    .AddParam("dh5", SharedReportData.GetHeader(dataSubj, 4))
                    .AddParam("dh6", SharedReportData.GetHeader(dataSubj, 5))
                    .AddParam("dh7", SharedReportData.GetHeader(dataSubj, 6))
                    .AddParam("dh8", SharedReportData.GetHeader(dataSubj, 7))
                    .AddParam("dh9", SharedReportData.GetHeader(dataSubj, 8))
                    .AddParam("dh10", SharedReportData.GetHeader(dataSubj, 9))
                    .AddParam("dh11", SharedReportData.GetHeader(dataSubj, 10))
                    .AddParam("dh12", SharedReportData.GetHeader(dataSubj, 11))
                    .AddParam("dh13", SharedReportData.GetHeader(dataSubj, 12))
                    .AddParam("dh14", SharedReportData.GetHeader(dataSubj, 13))
                    .AddParam("dh15", SharedReportData.GetHeader(dataSubj, 14))

                    .AddDataSource("reportItems", items);
            }
            // Reached only when GetItems returned no rows. The user is warned and null is returned
            // instead of a service.
            XtraMessageBox.Show(CurrentView,
                                "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                                "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;

        }
    }
}
