/*
 * School picker dialog that adds a toggle for showing all schools to the common dictionary dialog.
 */
using System;
using RBD.Client.Forms.Dictionaries.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface ISchoolDictionaryDialog : ICommonDictionaryDialog
    {
        bool ShowAllMsu{set; }

        /// <summary>
        /// The payload is the new toggle state.
        /// </summary>
        event EventHandler<CustomEventArgs<bool>> OnChangeAllMsu;
    }
}
