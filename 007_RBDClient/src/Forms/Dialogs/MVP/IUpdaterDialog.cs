/*
 * View contract for the updater dialog: read a folder, submit a key, show errors.
 */
using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IUpdaterDialog : IView
    {
        string FolderPath { get; }

        event EventHandler OnSubmitKeyClick;

        void ShowErrorMessage( string message );
    }
}
