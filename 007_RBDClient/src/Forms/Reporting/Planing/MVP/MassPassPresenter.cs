/*
 * Produces pass documents for a fixed list of participants, either shown or printed in the
 * application, or exported to files. ShowReport picks the path. Print or registration-code-only
 * mode loads the items and then shows them all at once or one school per OnPrintNext click. Any
 * other mode loads the items and opens a progress dialog whose start runs DoExport on a new
 * thread, writing one file per school or per participant. ReportItems, Step and StepsCount are set
 * by GetData and ShowReport and read by the later steps, so loading must happen first. Prepare
 * binds a list of items to the reporting service for every output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Common.Extensions;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services.LogServices;
using RBD.Client.Services.Reporting;
using RBD.Common.Extensions;
using WaitWindow = RBD.Client.Forms.WaitWindow;

namespace RBD.Client.Forms.Reporting.Planing.MVP
{
    public class MassPassPresenter : ReportPresenter<IPassReport, Form>
    {
        /// <summary>
        /// Backing delegate for OnResultDisplay. DoExport invokes it before each file to report
        /// progress and to read the handler's Cancel choice.
        /// </summary>
        private PassProgressResultHandler ResultDisplayEvent;
        /// <summary>
        /// Raised from DoExport's finally block. The constructor wires it to ProgressForm.OnEnd.
        /// </summary>
        private event EventHandler EndEvent;

        private List<RbdParticipants> Participants { get; set; }

        public MassPassPresenter(Type form,List<RbdParticipants> participants) : base(form)
        {
            // The progress form must exist before the lines below attach to its events.
            ProgressForm = new PassProgress();
            View.OnPrintNext += View_OnPrintNext;
            View.FormState = PassReportDialogState.HideFilter;

            // Starting the export from the progress dialog launches the background export.
            ProgressForm.OnStart += View_OnStartExport;
            EndEvent += ProgressForm.OnEnd;
            ResultDisplayEvent += ProgressForm.OnResultDisplay;

            Participants = participants;
        }

        protected override String ReportName
        {
            get { return "PL07_Pass"; }
        }

        /// <summary>
        /// In distinct mode Step is the index of the next item to print and StepsCount is the item
        /// total. Both stay null until ShowReport sets them.
        /// </summary>
        private Int32? Step { get; set; }
        private Int32? StepsCount { get; set; }

      
        private List<PassReportItem> ReportItems { get; set; }
        private PassProgress ProgressForm { get; set; }

        public event PassProgressResultHandler OnResultDisplay
        {
            add { ResultDisplayEvent += value; }
            remove { ResultDisplayEvent -= value; }
        }
        public event EventHandler OnEnd
        {
            add { EndEvent += value; }
            remove { EndEvent -= value; }
        }

        private bool GetData()
        {
            // The query runs inside a WaitWindow delegate, so its result leaves through
            // ReportItems rather than a return value.
            EventHandler getAct = (sender, e) =>
                                      {

                                          Guid[] participants = (from participant in Participants
                                                                 select participant.Id).ToArray();

                                      
                                          ReportItems = PassReport.GetItems(View.SelectedWave, participants,
                                                                      View.PrintNewOnly, View.PrintNoActual, View.PrintAllParcipantPass, View.WithBlocked, View.AllRegPlaces, View.ExamIds).ToList();
                                      };
            var waitWindow = new WaitWindow();
            waitWindow.Add(WaitWindow.CallDelegateMethod.Synh, getAct);
            ShowDialog(waitWindow);

            // Null and empty both count as no data. The user is warned, and false makes the caller
            // stop.
            if (ReportItems == null || ReportItems.Count == 0)
            {
                XtraMessageBox.Show(CurrentView,
                                    "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Printed passes are logged here, once data is found and before any display, print or
            // export happens.
            PrintPassLogService.AddPrintPass(ReportItems);
            return true;
        }

        protected override void ShowReport()
        {
            if (View.Print || View.OnlyRegistrationCode)
            {
                if (!GetData())
                    return;
                // Distinct mode starts at Step 0. StartShowReports only announces the first
                // school, and nothing prints until the view raises OnPrintNext.
                if (View.IsDistinct)
                {
                    Step = 0;
                    StepsCount = ReportItems.Count;
                    StartShowReports();
                }
                else
                {
                    ShowAll();
                }
            }
            else
            {
                // With neither print nor registration-code-only set, the passes are exported to
                // files.
                ExportReport();
            }
        }

        private void View_OnPrintNext(object sender, EventArgs e)
        {
            ShowReportByStep();
        }

        /// <summary>
        /// Keeps, after trimming, only the characters for which IsDocSeries returns true, tested
        /// one at a time. Null or empty input returns string.Empty.
        /// </summary>
        private string RemoveWrongChars(string str)
        {
            if (string.IsNullOrEmpty(str)) return string.Empty;
            string res = string.Empty;
            string src = str.Trim();
            for (int i = 0; i < src.Length; i++)
            {
                char ch = src[i];
                if (ch.ToString().IsDocSeries())
                {
                    res += ch.ToString();
                }
            }
            return res;
        }

        void View_OnStartExport(object sender, EventArgs e)
        {
            // The export runs on its own thread while the modal progress dialog stays open.
            // DoExport reads View and ReportItems from that thread.
            Thread thread = new Thread(DoExport);
            thread.Start();
        }

        private void DoExport()
        {
            try
            {
                int i;
                // Per-school mode writes one file per item to
                // MSU_<GovernmentCode>/ОO_<SchoolCode>.<ext>, and progress counts items.
                if (View.DetailedToSchool)
                {
                    for (i = 0; i < ReportItems.Count;i++ )
                    {
                        // GetRange(i, 1) wraps the single item in a list because Prepare takes a
                        // list.
                        var item = ReportItems.GetRange(i, 1);
                        string path = Path.Combine(View.ExportPath, "MSU_" + item[0].GovernmentCode);
                        Directory.CreateDirectory(path);
                        string file = Path.Combine(path, "ОO_" + item[0].SchoolCode + "." + GetExtention(View.ExportType));
                        var args = new ShowPassProgressArgs(path, "ОO_" + item[0].SchoolCode + "." + GetExtention(View.ExportType), i + 1, ReportItems.Count);
                        ResultDisplayEvent.Invoke(null, args);
                        if (args.Cancel)
                            return;
                        Prepare(item).ExportReportSilence(file, View.ExportType);
                    }
                    return;
                }

                // Otherwise one file is written per distinct participant of each school. The total
                // sums those counts, so schools with 3 and 2 participants give 5.
                int count = ReportItems.Sum(x => x.Exams.Select(y => y.ParticipantId).Distinct().Count());
                int progress = 1;
                for (i = 0; i < ReportItems.Count; i++)
                {
                    var item = ReportItems.GetRange(i, 1);
                    string path = Path.Combine(View.ExportPath, "MSU_" + item[0].GovernmentCode);
                    Directory.CreateDirectory(path);
                    string subpath = Path.Combine(path, "ОO_" + item[0].SchoolCode);
                    Directory.CreateDirectory(subpath);
                    var ids = item[0].Exams.Select(x => x.ParticipantId).Distinct().ToList();
                    // exams keeps the school's full exam list because item[0].Exams is replaced on
                    // each participant pass below.
                    var exams = item[0].Exams;
                    item[0].Exams = item[0].Exams.OrderBy(x => x.ParticipantCode).ToList();
                    for (int j = 0; j < ids.Count; j++)
                    {
                        // Narrows the item to one participant's exams so that Prepare renders a
                        // single pass.
                        item[0].Exams = exams.Where(x => x.ParticipantId == ids[j]).ToList();
                        string surname = RemoveWrongChars(item[0].Exams[0].Surname);
                        // Each name part is cleaned by RemoveWrongChars and left out when cleaning
                        // empties it. Name and second name contribute only their first letter.
                        surname = surname.Length > 0 ? "_" + surname : String.Empty;
                        string name = RemoveWrongChars(item[0].Exams[0].Name);
                        name = name.Length > 0 ? "_" + name.Substring(0, 1) : String.Empty;
                        string secondName = RemoveWrongChars(item[0].Exams[0].SecondName);
                        secondName = secondName.Length > 0 ? "_" + secondName.Substring(0, 1) : String.Empty;



                        // Example: surname "Иванов", name "Петр" and second name "Сергеевич" give
                        // "<GetRandomString value>_Иванов_П_С.<ext>".
                        string fileName = item[0].Exams[0].ParticipantId.GetRandomString() + surname + name + secondName + "." + GetExtention(View.ExportType);
                        string file = Path.Combine(subpath, fileName);
                        // progress++ passes the current value and then increments it, so the first
                        // file reports 1 of count.
                        var args = new ShowPassProgressArgs(subpath, fileName, progress++, count);
                        ResultDisplayEvent.Invoke(null, args);
                        // A handler that sets Cancel stops the export, and finally still raises
                        // EndEvent.
                        if (args.Cancel)
                            return;
                        Prepare(item).ExportReportSilence(file, View.ExportType);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the loop at that file and is shown in a message box.
                XtraMessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // EndEvent fires after completion, cancellation or an error, letting the progress
                // form react to the end.
                EndEvent(null, null);
            }
        }
        protected override void ExportReport()
        {
            if (!GetData())
                return;
            // ShowDialog blocks until the dialog closes. The export itself starts from the
            // dialog's OnStart event.
            ProgressForm.ShowDialog();
        }

        private void StartShowReports()
        {
            // Shows the first item's school as the upcoming one. Step stays 0, so the first
            // OnPrintNext prints item 0.
            var items = ReportItems.GetRange(0, 1);
            View.SetStep(StepsCount.Value, Step.Value
                         ,items[0].SchoolCode
                         ,items[0].SchoolName);
        }

        private void ShowReportByStep()
        {
            // Prints the item at Step, then advances and tells the view which school comes next.
            // With 3 items and Step 2, item 2 prints, Step becomes 3, and the view receives a null
            // code and name.
            var items = ReportItems.GetRange(Step.Value, 1);
            List<PassReportItem> nextItems = null;
            if ((Step + 1) < ReportItems.Count)
                nextItems = ReportItems.GetRange((Step + 1).Value, 1);
            Step++;
            View.SetStep(StepsCount.Value, Step.Value
             ,nextItems != null?nextItems[0].SchoolCode:(int?)null
                         ,nextItems != null ? nextItems[0].SchoolName : null);
            ReportingService service = Prepare(items);
            if (View.HasPreview)
            {
                service.ShowReport(CurrentView);
            }
            else
            {
                service.PrintReport();
            }
        }

        private void ShowAll()
        {

            // Every loaded item goes into one report, shown in preview or sent straight to the
            // printer.
            ReportingService service = Prepare(ReportItems);
            if (View.HasPreview)
            {
                service.ShowReport(CurrentView);
            }
            else
            {
                service.PrintReport();
            }
        }

        private ReportingService Prepare(List<PassReportItem> dataSource)
        {
            // Rennefen mode requires both the regional config flag and an existing "Accounts" table.
            bool rennefenMode = ServicesPresenter.ConfigService.PassRennefenMode(ServicesPresenter.Key.RegionCode) && SqlUtils.CheckExistTable("Accounts");

            // The items, the OnlyRegistrationCode flag and the RennefenMode flag are bound, then
            // the "PL07_Pass" layout is loaded.
            return ServicesPresenter.ReportingSerivce.AddDataSource("reportItems", dataSource).AddParam("OnlyRegistrationCode", View.OnlyRegistrationCode).AddParam("RennefenMode", rennefenMode).LoadReport(ReportName);
        }
    }

}
