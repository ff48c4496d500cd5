/*
 * View contract for the distributive dialog: write-only captions, the chosen path,
 * thread-marshalled progress and messages, and a create event for the presenter.
 */
using System;
using System.Windows.Forms;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    public interface IDistributiveView : IView
    {
        string ButtonOKText { set; }
        string ButtonCancelText { set; }
        string LabelInfoText { set; }
        string TitleText { set; }

        string Path { get; }
        Form ParentForm { get; }
        /// <summary>
        /// Sets the progress bar value and may be called from a non-UI thread.
        /// </summary>
        int SetProgress { set; }
        string SetProgressInfoText { set; }
        
        event EventHandler OnCreate;

        void ShowMessageBox(string message);
        void DisableControls(bool disable);
    }
}
