/*
 * Wizard host dialog that swaps in step panels and raises OnClose.
 */
using System;
using System.Windows.Forms;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP.Import
{
    public interface IImportDialog : IView
    {
        string DialogTitle { set; }

        void LoadWizardPanel(UserControl ctrl);

        event Action OnClose;
    }
}
