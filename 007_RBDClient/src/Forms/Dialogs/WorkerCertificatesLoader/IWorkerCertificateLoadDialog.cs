/*
 * View contract for a dialog that collects certificate files and loads them: the view raises
 * events for adding a folder, starting the load and closing, while the presenter feeds back files,
 * progress and button states.
 */
using System.Collections.Generic;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.WorkerCertificatesLoader
{
    public interface IWorkerCertificateLoadDialog : IView, IShowMessage
    {
        IList<CertificateFileItem> CertificateFiles { get; }
        void AddCertificateFiles(IEnumerable<CertificateFileItem> items);
        event System.Action<string> OnAddDirectory;
        event System.EventHandler OnCertificateLoad;
        void SetProgress(int progress);
        void LoadCompleted();
        void RefreshDataSource();
        /// <summary>
        /// Handlers can stop the dialog from closing by setting Cancel on the event arguments.
        /// </summary>
        event System.EventHandler<System.ComponentModel.CancelEventArgs> OnFormClosing;
        bool LoadButtonEnabled { get; set; }
        string SelectFolder();
        bool ButtonsEnabled { get; set; }
    }
}
