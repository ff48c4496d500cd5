/*
 * Drives a dialog that moves participant data to and from files. Export writes the participants
 * selected in the view to a dated, percent-separated CSV file in code page 1251. Import runs on a
 * background thread and passes every *.csv file in the chosen folder to one shared ImportFbs
 * instance. Every import outcome ends in ImportEnded, which adds the message to the view history
 * and then, on the UI thread, shows it and re-enables the import button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LINQtoCSV;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Planning.FilterControls;
using RBD.Client.MVP;
using RBD.Client.Services.ImportFBS;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class FbsDataExchangePresenter : Presenter<IFbsDataExchange, Form>
    {
        /// <summary>
        /// One importer is reused for every import run; its events are subscribed once, in the
        /// constructor.
        /// </summary>
        private readonly ImportFbs Importer = new ImportFbs();
        public FbsDataExchangePresenter(Type form) : base(form)
        {
            Importer.OnFail += ImporterOnFail;
            Importer.OnSuccess += ImporterOnSuccess;
            Importer.OnMessage += ImporterOnMessage;
            // The region number is set when the control loads, not during construction, using
            // ServicesPresenter.Key.
            View.PpeControl.Load += (a, b) => { View.PpeControl.RegionNumber = ServicesPresenter.Key.RegionCode; };
            View.OnExport += View_OnExport;
            View.OnImport += View_OnImport;
            View.OnShow += View_OnShow;
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return CurrentView.ShowDialog(owner);
        }

        private void View_OnShow(object sender, EventArgs e)
        {
            // Rebuilds the candidate list from the view's filter settings: wave, verified status
            // and selected schools.
            var participants = RbdParticipants.FindFbsExportEntites(View.PpeControl, View.ExportAdditionWaveOnly,
                                                                    View.DontExportFbsVeryfied, View.SelectedSchools);
            View.ParticipantList = participants;
            View.RegisteredParticipatsCount = participants.Length;
        }

        private void View_OnExport(object sender, EventArgs e)
        {
            if (View.SelectedExportParticipants.Count > 0)
            {
                const string tmpl = "{0}\\AISFBS{1}.csv";
                // Trailing backslashes are trimmed so the template adds exactly one, so a folder
                // "C:\out\" gives "C:\out\AISFBS", then today's yyyyMMdd, then ".csv".
                string path = Path.GetFullPath(View.ExportFolderPath).TrimEnd('\\');
                string fname = string.Format(tmpl, path, DateTime.Today.ToString("yyyyMMdd"));

                // This query is deferred and runs only after the file is written; it matches names
                // or surnames that are exactly empty, so null values are not listed.
                var incompleteCount = from x in View.SelectedExportParticipants
                                      where x.Name == string.Empty
                                            || x.Surname == string.Empty
                                      select x;
                WriteCsvArray(View.SelectedExportParticipants, fname);

                // Incomplete records are still exported; the message only lists each one's Fio on
                // its own line.
                if (incompleteCount.Count() == 0)
                    XtraMessageBox.Show("Экспорт успешно завершен");
                else
                    XtraMessageBox.Show(incompleteCount.Aggregate("Экспорт завершен. Ошибки по формату в записях:\n", (total, next) => String.Format("{0}\n{1}", total, next.Fio)));
            }
        }

        /// <summary>
        /// A null list produces an empty file instead of an error; only attributed columns are
        /// written, with no header line.
        /// </summary>
        private static void WriteCsvArray<T>(IEnumerable<T> list, string fname)
        {
            var context = new CsvContext();
            context.Write(list ?? new List<T>(), fname,
                          new CsvFileDescription
                              {
                                  DontQuteEmties = true,
                                  SeparatorChar = '%',
                                  FirstLineHasColumnNames = false,
                                  EnforceCsvColumnAttribute = true
                              });
            // The written file is read back with the system default encoding and saved again in
            // code page 1251.
            var str = File.ReadAllText(fname, Encoding.Default);
            File.WriteAllText(fname, str, Encoding.GetEncoding(1251));
        }

        private void View_OnImport(object sender, EventArgs e)
        {
            try
            {
                // Import runs off the UI thread, so this catch only covers creating and starting
                // the thread; errors inside ImportBegin are caught there.
                var pathImportTh = new Thread(ImportBegin);
                pathImportTh.Start();
            }
            catch (Exception ex)
            {
                View.AddHistory(string.Format("{0} {1} {2}", DateTime.Now, "Ошибка ", ex.Message));
            }
        }

        private void ImportBegin(object obj)
        {

            try
            {
                if (!Directory.Exists(View.ImportFolderPath))
                {
                    ImportEnded("Папка с файлами для импорта недоступна или не задана");
                    return;
                }
                var di = new DirectoryInfo(View.ImportFolderPath);
                FileInfo[] files = di.GetFiles("*.csv");
                if (files.Length == 0)
                {
                    ImportEnded("Импорт невозможен. В указанной папке отсутствуют необходимые для импорта *.csv файлы.");
                    return;
                }
                // Files are imported in the order GetFiles returns them, and after the loop the
                // success path is called directly.
                foreach (FileInfo file in files)
                    Importer.Import(file);
                ImporterOnSuccess(this, null);
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining files, is logged with its exception, and
                // reports one generic failure message.
                Logger.GetLogger().Error(ex.Message, ex);
                ImportEnded("Ошибка импорта ФИС \"Результаты ЕГЭ\"");
            }
        }

        private void ImporterOnMessage(object sender, CustomEventArgs<string> e)
        {
            View.AddHistory(e.Argument);
        }

        private void ImporterOnSuccess(object sender, EventArgs e)
        {
            ImportEnded("Импорт успешно завершен!");
        }

        private void ImporterOnFail(object sender, CustomEventArgs<string> e)
        {
            ImportEnded("Импорт завершен с ошибкой!");
        }

        private void ImportEnded(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                View.AddHistory(message);
            }
            // UI work is posted through BeginInvoke because ImportEnded can run on the import
            // thread.
            EventHandler ee = (a, b) =>
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        XtraMessageBox.Show(CurrentView, message,
                                            string.Empty, MessageBoxButtons.OK);
                    }
                    View.ImportButtonEnabled = true;
                };

            CurrentView.BeginInvoke(ee);

        }
    }
}
