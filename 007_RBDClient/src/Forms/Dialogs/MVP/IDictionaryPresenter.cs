/*
 * Contract for a presenter that shows a dictionary picker modally over an owner window. It exposes
 * the selections, the full list and the selected item's display name.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IDictionaryPresenter
    {
        List<object> Selections { get; set; }
        List<object> ObjectsList { get; }
        bool AllowMultiselect { set; }
        string FormTitle { set; }
        object SetFocusRow { set; }
        /// <summary>
        /// Text shown when nothing is selected.
        /// </summary>
        string UndefinedText { set; }

        DialogResult ShowDialog( IWin32Window owner );

        string SelectedName { get; set; }
        /// <summary>
        /// Refreshes the shown text from the current selection.
        /// </summary>
        void SetDisplayText();

        bool Visible { set;  }
    }
}
