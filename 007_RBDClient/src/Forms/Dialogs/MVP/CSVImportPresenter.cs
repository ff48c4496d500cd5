using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using DevExpress.XtraEditors;

using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Common.Static;
using RBD.Client.Common.Utils.CSVimport;
using RBD.Client.Domain;
using RBD.Client.Domain.EntityExtentions;
using RBD.Client.Enums;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Class CSVImportPresenter.
    /// </summary>
    public class CSVImportPresenter : Presenter<IUserKey, Form>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CSVImportPresenter"/> class.
        /// </summary>
        /// <param name="form">The form.</param>
        public CSVImportPresenter(Type form)
            : base(form)
        {
            View.WavesList = DatWaves.FindNameEntityAll();
            View.Load += View_Load;
            View.WithPreview = false;
            View.ImportSource = ImportSource.FromCode37;
            View.OnSubmitKeyClick += View_OnSubmitKeyClick;

            ImportSuccess += CSVImportPresenter_ImportSuccess;
            FilePathError += CSVImportPresenter_FilePathError;
            ImportFailDialog += CSVImportPresenter_ImportFailDialog;

            View.OnWaveChange += (sender, arg) => { View.ExamDatesPlanning = DatExams.GetPlanningExamDate(arg.Argument); };

        }
        /// <summary>
        /// Handles the Load event of the View control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void View_Load(object sender, EventArgs e)
        {
            View.ExamDatesPlanning = DatExams.GetPlanningExamDate();
        }
        /// <summary>
        /// Handles the ImportFailDialog event of the CSVImportPresenter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RBD.Common.EventArgs.CustomHandler{System.String}"/> instance containing the event data.</param>
        void CSVImportPresenter_ImportFailDialog(object sender, CustomHandler<string> e)
        {
            View.AddHistory("Импорт завершен с ошибками: " + e.Argument);

            var frm = new ImportErrorReport();
            frm.ShowDialog();
        }
        /// <summary>
        /// Рабочий процесс импорта.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void ImportBegin(object obj)
        {
            try
            {
                if (!Directory.Exists(View.FolderPath))
                {
                    XtraMessageBox.Show("Папка с файлами для импорта недоступна или не задана", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CurrentView.Invoke((MethodInvoker)(() => View.DisableAll = false));
                    return;
                }
            }

            catch (Exception ex)
            {
                Components.Logger.GetLogger().Error(ex.Message, ex);
                XtraMessageBox.Show(ex.Message, "Ошибка импорта", MessageBoxButtons.OK);
            }

            ServicesPresenter.MainTreeBuilder.Clear();

        }
        /// <summary>
        /// Handles the OnFail event of the Importer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomHandler{string}"/> instance containing the event data.</param>
        void Importer_OnFail(object sender, CustomHandler<string> e)
        {
            ServicesPresenter.MessagesService.CallCloseAllParentWindow();
            ServicesPresenter.MessagesService.CallOpenSborWindow();

            if (CurrentView.InvokeRequired)
                CurrentView.Invoke(ImportFailDialog, sender, e);
            else
                ImportFailDialog(sender, e);
        }
        /// <summary>
        /// Handles the OnSuccess event of the Importer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void Importer_OnSuccess(object sender, EventArgs e)
        {
            ServicesPresenter.MessagesService.CallCloseAllParentWindow();
            ServicesPresenter.MessagesService.CallOpenSborWindow();

            if (!ServicesPresenter.ImporterData.HasError)
            {
                View.AddHistory("Импорт успешно завершен!");
                XtraMessageBox.Show("Импорт успешно завершен!", "", MessageBoxButtons.OK);
            }

            else
            {
                View.AddHistory("Импорт завершен с ошибками!");

                var frm = new ImportErrorReport();
                frm.ShowDialog();
            }

        }
        /// <summary>
        /// Handles the Send_Message event of the ScanerFiles control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomHandler{System.String}"/> instance containing the event data.</param>
        void Send_Message(object sender, CustomHandler<string> e)
        {
            View.AddHistory(e.Argument);
        }

        /// <summary>
        /// Occurs when [import success].
        /// </summary>
        private event EventHandler ImportSuccess;

        /// <summary>
        /// Occurs when [file path error].
        /// </summary>
        private event EventHandler FilePathError;

        /// <summary>
        /// Occurs when [import fail dialog].
        /// </summary>
        private event EventHandler<CustomHandler<string>> ImportFailDialog;
        /// <summary>
        /// Handles the ImportSuccess event of the ImporterData control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void ImporterData_ImportSuccess(object sender, EventArgs e)
        {
            if (CurrentView.InvokeRequired)
            {
                if (!CurrentView.IsDisposed)
                {
                    if (CurrentView.InvokeRequired)
                        CurrentView.Invoke(ImportSuccess, this, null);
                }
                else
                    XtraMessageBox.Show("Импорт данных ");
            }
            else
                this.ImportSuccess(this, null);
        }
        /// <summary>
        /// Handles the FilePathError event of the CSVImportPresenter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void CSVImportPresenter_FilePathError(object sender, EventArgs e)
        {
            XtraMessageBox.Show("Файл импорта не найден. Укажите папку, содержащую файлы импорта");

            var presenter = sender as IUserKey;
            if (presenter != null)
                presenter.DisableAll = false;
        }
        /// <summary>
        /// Handles the ImportSuccess event of the CSVImportPresenter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void CSVImportPresenter_ImportSuccess(object sender, EventArgs e)
        {
            View.DisableAll = false;

            XtraMessageBox.Show(CurrentView, "Импорт данных завершен", "", MessageBoxButtons.OK);
            CurrentView.Close();

            ServicesPresenter.MessagesService.CallCloseAllParentWindow();
            ServicesPresenter.MessagesService.CallOpenSborWindow();
        }
        /// <summary>
        /// Handles the OnSubmitKeyClick event of the View control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void View_OnSubmitKeyClick(object sender, EventArgs e)
        {
            try
            {
                ServicesPresenter.ConfigService.AddExportExamSelected(View.ExportExamSelectedHash);

                View.DisableAll = true;
                Thread thread = new Thread(ImportBegin);
                thread.Start();
            }
            catch (Exception ex)
            {
                View.DisableAll = false;
                View.AddHistory(String.Format("{0} {1} {2}", DateTime.Now, "Ошибка ", ex.Message));
            }
        }
    }
}
