/*
 * View contract for running a script file and choosing where to put the result.
 */
using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP.Import
{
    public interface ICryptoScryptDialog: IView
    {
        string ScryptFilePath { get; }
        string ResultFilePath { get; }

        /// <summary>
        /// Returns whether the user confirmed a result path.
        /// </summary>
        bool ShowResultFilePathDialog();

        event Action OnExecute;
    }
}
