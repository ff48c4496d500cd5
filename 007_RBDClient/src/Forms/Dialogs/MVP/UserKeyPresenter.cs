/*
 * Drives the dialog that imports packed .dat files into the database and keeps its history list up
 * to date. The constructor wires view events, and it subscribes to the shared importer's key code
 * and success events, dropping those subscriptions when the view is disposed. Clicking submit
 * locks the form and starts ImportBegin on a worker thread. For each file in the chosen folder,
 * ImportBegin unpacks the file into the temp folder, deserializes and checks it, and may ask the
 * user about malformed data. It then imports the file and moves it into a backup folder. Whenever
 * it touches the UI, it marshals the calls through CurrentView.Invoke.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using RBD.Client.Forms.Dialogs;
using RBD.Client.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class UserKeyPresenter : Presenter<IUserKey, Form>
    {
        private EventHandler _importCloseSelf;
        private EventHandler _importSuccess = delegate { };
        private EventHandler<CustomHandler<string>> _currentFileName;
        private ShowFormDelegate _showForm;
        private bool _dontAskAgain;
        /// <summary>
        /// Invoked from the worker thread with the view as sender, so the cast to IUserKey succeeds
        /// and the form is unlocked after the message.
        /// </summary>
        private EventHandler _filePathError =
           ((sender, e) =>
        {
            XtraMessageBox.Show("Файл импорта не найден. Укажите папку, содержащую файлы импорта");
            (sender as IUserKey).DisableAll = false;
        });

        /// <summary>
        /// Once the user ticks the option in the malformed data report, later malformed files are
        /// imported without asking. The flag is never reset, so it lasts for the life of the
        /// presenter.
        /// </summary>
        private bool DontAskAgain
        {
            get { return _dontAskAgain; }
            set { _dontAskAgain = value;  }
        }

        public UserKeyPresenter(Type form)
            : base(form)
        {

            View.ImportSource = ImportSource.ASOU ;
            View.WithPreview = true;
            View.OnSubmitKeyClick += View_OnClick;

            View.OnGenerateImportFileNames += View_OnGenerateImportFileNames;

            // The wave list is loaded once. Each wave change reloads the planned exam dates for
            // that wave, and View_Load loads them with a null wave.
            View.WavesList = DatWaves.FindNameEntityAll();
            
            View.Load += View_Load;
            View.OnWaveChange += (sender, arg) =>
                                                        {
                                    View.ExamDatesPlanning = DatExams.GetPlanningExamDate(arg.Argument);
                                };

                    // Both history handlers write the current time, a label and the importer's
                    // message as one line. They are kept in locals so the Disposed handler can
                    // detach exactly these instances.
                    EventHandler<CustomEventArgs<string>> keyCodeFailed = (sender, e) =>
                                                                        View.AddHistory(string.Format("{0} {1} {2}",
                                                                                                 DateTime.Now,
                                                                                                 "Ошибка ", e.Argument));
                    EventHandler<CustomEventArgs<string>> keyCodeSuccess = (sender, e) =>
                                                                        View.AddHistory(string.Format(
                                                                                              "{0} {1} {2}",
                                                                                              DateTime.Now,
                                                                                              "Отчет ", e.Argument));
                    ServicesPresenter.ImporterData.KeyCodeFailed += keyCodeFailed;
                    ServicesPresenter.ImporterData.KeyCodeSuccess += keyCodeSuccess;

                    // Closing the parent windows is skipped once the view is disposed, so a late
                    // success event cannot act on a closed dialog.
                    _importCloseSelf += (a, b) =>
                                            {
                                                if (!CurrentView.IsDisposed)
                                                {
                                                    ServicesPresenter.
                                                                MessagesService.
                                                                CallCloseAllParentWindow();
                                                }
                                            };
                    _currentFileName += (sender, e) =>
                                            {
                                                View.CurrenFile = e.Argument;
                                            };

            ServicesPresenter.ImporterData.ImportSuccess += ImporterData_ImportSuccess;

            // The importer is shared: its handlers are removed with the view, so a closed dialog
            // is not kept alive nor reached by a later import.
            CurrentView.Disposed += (sender, e) =>
                                        {
                                            ServicesPresenter.ImporterData.KeyCodeFailed -= keyCodeFailed;
                                            ServicesPresenter.ImporterData.KeyCodeSuccess -= keyCodeSuccess;
                                            ServicesPresenter.ImporterData.ImportSuccess -= ImporterData_ImportSuccess;
                                        };
        }

        /// <summary>
        /// While the view is alive, the close handler runs only when the event comes from another
        /// thread, and then it goes through Invoke on the UI thread. After disposal the handler is
        /// called directly, and its own IsDisposed check makes it do nothing.
        /// </summary>
        void ImporterData_ImportSuccess(object sender, EventArgs e)
        {
            if (!CurrentView.IsDisposed)
            {
                if (!CurrentView.IsDisposed && CurrentView.InvokeRequired)
                    CurrentView.Invoke(_importCloseSelf);
            }
            else
            {
                _importCloseSelf(this, null);
            }
        }

        private void View_Load(object sender, EventArgs e)
        {
            View.ExamDatesPlanning = DatExams.GetPlanningExamDate(null);
        }


        /// <summary>
        /// The finalizer unsubscribes too; the handler is already removed when the view was
        /// disposed, and while the view lives the importer keeps the presenter reachable.
        /// </summary>
        ~UserKeyPresenter()
        {
            ServicesPresenter.ImporterData.ImportSuccess -= ImporterData_ImportSuccess;

        }

        private event EventHandler ImportCloseSelf
        {
            add { _importSuccess += value; }
            remove { _importSuccess -= value; }
        }

        private event EventHandler ImportSuccess
        {
            add { _importCloseSelf += value; }
            remove { _importCloseSelf -= value; }
        }

        private event EventHandler<CustomHandler<String>> CurrentFileName
        {
            add { _currentFileName += value; }
            remove { _currentFileName -= value; }
        }

        private event EventHandler FilePathError
        {
            add { _filePathError += value; }
            remove { _filePathError -= value; }
        }

        private void View_OnClick(object sender, EventArgs e)
        {

            try
            {
                // The form stays locked for the whole import. Only the error paths and the empty
                // folder message unlock it again.
                View.DisableAll = true;//Форму блокируют

                try
                {
                    // A failure to store the selected exams is only logged, so the import still
                    // starts.
                    ServicesPresenter.ConfigService.AddExportExamSelected(View.ExportExamSelectedHash);
                }
                catch (Exception ex)
                {
                    Components.Logger.GetLogger().Error(ex.Message);                                     
                }



                // ImportBegin runs on its own thread so the dialog stays responsive. The catch
                // below covers only failures to create or start the thread, not errors raised
                // during the import.
                Thread t = new Thread(ImportBegin);
                
                t.Start();

            }
            catch (Exception ex)
            { 
                View.DisableAll = false;
                View.AddHistory(string.Format("{0} {1} {2}",
                                                                   DateTime.Now,
                                                                   "Ошибка ", ex.Message));
            }
        }

        private static void OpenFile(string applicationName, string filePathName)
        {
            ProcessStartInfo process = new ProcessStartInfo(applicationName);

            // The path is wrapped in quotes so a path with spaces reaches the application as one
            // argument.
            process.Arguments = "\"" + filePathName + "\"";

            Process reportApp = new Process {StartInfo = process};

            reportApp.Start();
        }

        /// <summary>
        /// Формирование строк для списка ПРЕПРОСМОТРА импортируемых файлов
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public List<PreviewFileItem> View_OnGenerateImportFileNames(string path)
        {


            // A missing folder yields null rather than an empty list. Otherwise each .dat file
            // name becomes a preview item with no value attached.
            if (Directory.Exists(path))
            {
                DirectoryInfo d = new DirectoryInfo(path);

                //Перечень файлов по маске
                List<string> ll = d.GetFiles("*.dat").Select(x => x.Name).ToList();



                List<PreviewFileItem> files = new List<PreviewFileItem>();
                foreach (string fileName in ll)
                {
                    var item = new PreviewFileItem() { Key = fileName, Value = null };
                    files.Add(item);


                }
                return files;
            }
            return null;
        }

        /// <summary>
        /// Returns "code - name" for the most specific unit found in the file name, or null when
        /// nothing matches. For "77_MOYO_12.dat" the region is 77 and the government is 12 with no
        /// school, so the government branch returns "12 - " plus the government name. For
        /// "77_OY_345.dat" the school branch looks up school 345 in region 77.
        /// </summary>
        private string FindInDB(string fileName)
        {
            int? regionCode = null;

            int? governmentCode = null;

            int? schoolCode = null;



            ParseImportFileName(fileName, out regionCode, out governmentCode, out schoolCode);

            // A name carrying both a government and a school code matches none of the branches and
            // yields null, as does a name that does not start with digits.
            if (regionCode != null && governmentCode == null && schoolCode == null)
            {
                var reg = RbdCurrentRegion.FindByRegionCode(regionCode.Value);

                return reg != null ? regionCode.Value + " - " + reg.Name : null;
            }
            else if (regionCode != null && governmentCode != null && schoolCode == null)
            {
                var govern = RbdGovernments.Find(regionCode, governmentCode);
                return govern != null ? governmentCode + " - " + govern.GovernmentName : null;
            }
            else if (regionCode != null && governmentCode == null && schoolCode != null)
            {
                var school = RbdSchools.Find(regionCode, schoolCode);
                return school != null ? schoolCode + " - " + school.SchoolName : null;
            }
            return null;
        }

        private static void ParseImportFileName(string fileName, out int? regionCode, out int? governmentCode, out int? schoolCode)
        {
            regionCode = GetDigitsFromIndex(fileName, 0);

            // Each code starts right after its marker: six characters after "_MOYO_" and four
            // after "_OY_". A missing marker passes -1, which GetDigitsFromIndex turns into null.
            governmentCode = GetDigitsFromIndex(fileName, fileName.IndexOf("_MOYO_") != -1 ? fileName.IndexOf("_MOYO_") + 6 : -1);

            schoolCode = GetDigitsFromIndex(fileName, fileName.IndexOf("_OY_") != -1 ? fileName.IndexOf("_OY_") + 4 : -1);


         
        }

        /// <summary>
        /// Получает код РЦ, ОМСУ и ОО из имени файла
        /// </summary>
        /// <param name="line"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private static int? GetDigitsFromIndex(string line, int startIndex)
        {
            // Reads the unbroken run of digits starting at startIndex. In "12.dat" the run is
            // "12", giving 12. A -1 index or a run with no digits gives null.
            if (startIndex == -1)
            {
                return null;
            }
            else
            {
                var str = line.Substring(startIndex);
                string code = "";
                foreach (char c in str)
                {
                    if (Char.IsDigit(c))
                    {
                        code += c.ToString();
                    }
                    else
                    {
                        break;
                    }
                }
                if (String.IsNullOrEmpty(code))
                {
                    return null;
                }
                else
                    return int.Parse(code);

            }
        }

        /// <summary>
        /// Runs on the worker thread. The obj parameter only fits the thread start signature and is
        /// not used.
        /// </summary>
        private void ImportBegin(object obj)
        {
            #region
            try
            {

                ServicesPresenter.ImporterData.PlanningExamId = View.GlobalIdExamSelected;

                DirectoryInfo folder = new DirectoryInfo(View.FolderPath);

                // The exception is caught at the bottom of this method, which shows it and unlocks
                // the form.
                if (!folder.Exists) throw new ApplicationException("Папка с файлами для импорта недоступна!");

                bool ImportSuccess = false;

                FileInfo[] files = folder.GetFiles("*.dat");

                if (files.Length == 0)
                {
                    if (CurrentView.InvokeRequired)
                    {
                        CurrentView.Invoke(_filePathError, CurrentView, null);
                    }
                    else
                    {
                        XtraMessageBox.Show("Файл импорта не найден. Укажите папку, содержащую файлы импорта");
                        View.DisableAll = false;
                    }
                }
                else
                {
                    if (View.SaveCurrentData)
                    {
                        var res = string.Empty;

                        // Every full path is followed by "; ", so two files give "first; second; "
                        // with a trailing separator.
                        foreach (var f in files)
                        {
                            res = res + f.FullName + "; ";
                        }

                        ServicesPresenter.ImporterData.SaveCurrentData(res);
                    }

                    // The import settings are copied to the importer once, before the loop, and
                    // apply to every file.
                    ServicesPresenter.ImporterData.ImportPlanningType = View.ImportPlanningType;
                    ServicesPresenter.ImporterData.ImportPlanningMethod = View.ImportPlanningMethod;
                    ServicesPresenter.ImporterData.ImportType = View.ImportType;
                    foreach (FileInfo f in files)
                    {
                        Components.Logger.GetLogger().Info("Удаление старых временных файлов");
                        Components.Logger.GetLogger().InfoFormat("Директория {0}",ServicesPresenter.FolderService.TempFolderPath);
                        // The temp folder is cleared before each file, so the importer only ever
                        // sees the contents of the archive currently being processed.
                        ServicesPresenter.FolderService.ClearTempFolder();
                        Components.Logger.GetLogger().Info("Распаковка файла " + f.Name);

                        if (!ServicesPresenter.Compress.UnZipFiles(f.FullName, ServicesPresenter.FolderService.TempFolderPath))
                        {
                            View.AddHistory("Невозможно прочитать файл импорта. Файл пропущен");
                            continue;
                        }
                        // The file name is shown only when the call must be marshalled. When it
                        // runs on the UI thread, the label is not updated.
                        if (CurrentView.InvokeRequired)
                        {
                            CurrentView.Invoke(_currentFileName, CurrentView, new CustomHandler<string>(f.Name));
                        }

                        ServicesPresenter.ImporterData.ZipFilePath = f.FullName;

                        ServicesPresenter.ImporterData.TempFolderPath = ServicesPresenter.FolderService.TempFolderPath;

                        // The handler is detached before it is attached, so each message is
                        // logged once.
                        ServicesPresenter.ImporterData.Message -= v_Message;
                        // Removing the handler first keeps a single subscription even though this
                        // runs once per file.
                        ServicesPresenter.ImporterData.Message += v_Message;
                        ServicesPresenter.ImporterData.Deserialize(CurrentView);

                        // A file that fails the check is skipped before any import work, and the
                        // user sees a history line.
                        if (!ServicesPresenter.ImporterData.CheckDataInSeat(CurrentView,
                                            View.ImportType, View.ImportPlanningType))
                        {
                            View.AddHistory("Импорт файла " + f.Name + " пропущен.");
                            continue;
                        }

                        if (!ServicesPresenter.ImporterData.ImportDataIsCorrect())
                        { 
                            if (!DontAskAgain)
                            {   
                                // The malformed data report is shown only when this runs off the
                                // UI thread. _showForm is assigned only around the Invoke call,
                                // and Invoke returns the dialog's result to this thread. Abort
                                // skips the file, and any other result imports it.
                                if (CurrentView.InvokeRequired)
                                {
                                    NonFormatReport nonFormatReport = new NonFormatReport();
                                    nonFormatReport.MessageReport = ServicesPresenter.ImporterData.MessageReport;
                                    _showForm += ShowFormMethod;
                                    object dialogResult = CurrentView.Invoke(_showForm, nonFormatReport, null);
                                    _showForm -= ShowFormMethod;
                                    if (DialogResult.Abort == (DialogResult)dialogResult)
                                    {
                                        View.AddHistory("Импорт файла " + f.Name + " пропущен.");
                                        continue;
                                    }
                                    DontAskAgain = nonFormatReport.DontAskAgain;
                                }
                            }
                        }

                        ServicesPresenter.ProgressBar.ProgressBarChange<UserKeyDialog>(null, 5);
                        // The result is overwritten for each file, so ImportEnd receives the
                        // outcome of the last file that reached this call.
                        ImportSuccess = ServicesPresenter.ImporterData.ImportBegin(CurrentView);

                        //переименовать и поместить в папку для архива фалов
                        try
                        {
                            DirectoryInfo folder2 = new DirectoryInfo(f.DirectoryName + "\\Tmp");
                            if (!folder2.Exists)
                            {
                                folder2.Create();
                            }
                            // The file is moved into a Tmp folder beside it and renamed to its
                            // original name, followed by the current time in dd.MM.yyyy_HH.mm.ss
                            // form, plus ".bak". Because of the move, a rerun on the same folder
                            // does not pick the file up again.
                            string fileCopy = string.Format("{0}\\{1}{2}.bak", folder2.FullName, f.Name, DateTime.Now.ToString("dd.MM.yyyy_HH.mm.ss"));

                            if (File.Exists(fileCopy))
                            {
                                // An existing backup with the same name is deleted first. Errors
                                // in this branch are swallowed, while errors elsewhere in the move
                                // are logged.
                                try
                                {
                                    File.Delete(fileCopy);
                                    f.MoveTo(fileCopy);
                                }
                                catch (Exception e)
                                {
                                }
                            }
                            else
                            {
                                f.MoveTo(fileCopy);
                            }
                        }
                        catch (Exception e)
                        {
                            Components.Logger.GetLogger().Error("Ошибка переименования файла", e);
                        }

                        Locker.Clear();
                    }

                    ServicesPresenter.ImporterData.ImportEnd(ImportSuccess);
                }
            }
            catch (Exception ex)
            {
                Components.Logger.GetLogger().Error(ex.Message, ex);
                // The message box and form unlocking are marshalled to the UI thread.
                MethodInvoker showError = () =>
                {
                    XtraMessageBox.Show(ex.Message, "Ошибка импорта", MessageBoxButtons.OK);
                    View.DisableAll = false;
                };
                if (CurrentView.InvokeRequired)
                    CurrentView.Invoke(showError);
                else
                    showError();
            }
            // Runs after both a completed import and a caught failure, so the message handler
            // never outlives the import and the main tree builder is always cleared.
            ServicesPresenter.ImporterData.Message -= v_Message;

            ServicesPresenter.MainTreeBuilder.Clear();
            #endregion
        }

        /// <summary>
        /// The delegate returns a DialogResult so that the value of a modal dialog shown through
        /// Invoke can flow back to the worker thread.
        /// </summary>
        public delegate DialogResult ShowFormDelegate(object sender, EventArgs e);
        
        private event ShowFormDelegate showForm
        {
            add { _showForm += value; }
            remove { _showForm -= value; }
        }
        
        /// <summary>
        /// Shows the report modally, owned by the view. Any sender other than a NonFormatReport
        /// returns Abort, which makes the caller skip the file.
        /// </summary>
        private DialogResult ShowFormMethod(object sender, EventArgs e)
        {
            var nonFormatReport = sender as NonFormatReport;
            if (nonFormatReport != null)
            {
                return nonFormatReport.ShowDialog(CurrentView);
            }
            return DialogResult.Abort;
        }

        /// <summary>
        /// Each message raised by the importer is added to the dialog history as it arrives.
        /// </summary>
        private void v_Message(object sender, CustomHandler<string> e)
        {
            View.AddHistory(e.Argument);
        }

    }

}
