/*
 * Handles the export dialog's OnExport event. It checks the target folder, runs a token query and
 * writes each token's RawDataToken to a .tkn file in a subfolder of that target. With ForValnoren,
 * an unfiltered ValnorenTokenOgeQuery fills one folder named after the region code. Otherwise a
 * StaionTokenOgeQuery filtered by the view's selections fills one folder per GovernmentCode. On
 * success the view is closed; a warning or an exception leaves it open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Certificates;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    public class ExportTokenOgeDialogPresenter : Presenter<IExportTokenOgeDialog, Form>
    {
        public ExportTokenOgeDialogPresenter(Type form) : base(form)
        {
            // The subscription happens in the constructor, so View must already be set by the base
            // constructor.
            View.OnExport += View_OnExport;
        }

        private void View_OnExport(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(View.ExportPath))
                {
                    View.ShowWarningMessage("Не задана папка для экспорта");
                    return;
                }

                var target = new DirectoryInfo(View.ExportPath);
                // The target itself is never created; it must already exist, and only subfolders
                // are added.
                if (!target.Exists)
                {
                    View.ShowWarningMessage("Указанная папка не существует");
                    return;
                }
                if (View.ForValnoren) {
                    using (new WaitCursor()) {
                        var tokensExport = new ValnorenTokenOgeQuery()
                                .Execute();

                        // An empty result returns before the success message, leaving the dialog
                        // open.
                        if (!tokensExport.Any()) {
                            View.ShowWarningMessage("Нет токенов для экспорта");
                            return;
                        }

                        foreach (var token in tokensExport) {
                            // CreateSubdirectory does not fail on an existing folder, so calling
                            // it for each token is harmless. With region 5 the folder is
                            // "VALNOREN_05".
                            var folder = target.CreateSubdirectory(string.Format("VALNOREN_{0:00}", ServicesPresenter.Key.RegionCode));
                            // With region 5 the name ends in "_05.tkn". Tokens sharing a RegNumber
                            // get the same name, and WriteAllBytes overwrites the earlier file.
                            var fileName = String.Format("{0}_{1:00}.tkn", token.RegNumber, ServicesPresenter.Key.RegionCode);
                            File.WriteAllBytes(Path.Combine(folder.FullName, fileName), token.RawDataToken);
                        }
                    }
                }
                else
                {
                    using (new WaitCursor())
                    {
                        // Passes the view's selections as they are: null ids when nothing is
                        // chosen, and an empty StationIds array when no station is picked.
                        var tokensExport = new StaionTokenOgeQuery
                            {
                                AreaId = View.SelectedAte,
                                GovernmentId = View.SelectedMoyo,
                                StationIds = View.SelectedStations,
                            }
                            .Execute();

                        if (!tokensExport.Any())
                        {
                            View.ShowWarningMessage("Нет токенов для экспорта");
                            return;
                        }

                        foreach (var token in tokensExport)
                        {
                            // The folder uses GovernmentCode unpadded while the file name pads it.
                            // For GovernmentCode 7 and StationCode 42 this gives folder "MSU_7"
                            // and a file ending "_007_0042.tkn".
                            var folder = target.CreateSubdirectory(String.Format("MSU_{0}", token.GovernmentCode));
                            var fileName = String.Format("{0}_{1:000}_{2:0000}.tkn", token.RegNumber, token.GovernmentCode, token.StationCode);
                            File.WriteAllBytes(Path.Combine(folder.FullName, fileName), token.RawDataToken);
                        }
                    }
                }
                View.ShowInfoMessage("Экспорт токенов успешно завершён");
                // Reached only after every file is written, so the dialog closes only on full
                // success.
                CurrentView.Close();
            }
            catch (Exception x)
            {
                // A failure partway through leaves the files already written in place. Only the
                // exception's Message is shown, and the dialog stays open.
                View.ShowErrorMessage("Ошибка: " + x.Message);
            }
        }
    }
}
