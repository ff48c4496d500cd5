using System;
using System.IO;
using System.Windows.Forms;
using RBD.Client.Components;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Manual update (IUpdaterDialog): the chosen update package is handed to Updater.ApplyPatch,
    /// which checks that it fits this version, unpacks it and starts RBD.Client.Updater with it.
    /// </summary>
    public class UpdaterDialogPresenter : Presenter<IUpdaterDialog, Form>
    {
        public UpdaterDialogPresenter(Type form)
            : base(form)
        {
            View.OnSubmitKeyClick += View_OnSubmitKeyClick;
        }

        private void View_OnSubmitKeyClick(object sender, EventArgs e)
        {
            var patchPath = View.FolderPath;
            if (string.IsNullOrEmpty(patchPath) || !File.Exists(patchPath))
            {
                View.ShowErrorMessage("Не найден файл обновления: " + patchPath);
                return;
            }
            try
            {
                Updater.ApplyPatch(patchPath, typeof(UpdaterDialogPresenter));
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error("ApplyPatch error", ex);
                View.ShowErrorMessage("Не удалось установить обновление\r\n" + ex.Message);
            }
        }
    }
}
