/*
 * View contract for the export journal grid, which supports select-all and delete.
 */
using RBD.Client.MVP;
using RBD.Common.EventArgs;
using System;
using System.Collections.Generic;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    public interface IExportJournal : IView
    {
        IList<RBD.Client.Domain.ExportJournal> JouralList
        {
            set;
        }

        bool IsJouralHasSelections
        {
            get;
        }

        List<int> JournalSelections
        {
            get;
        }

        bool IsAllJournalChecked
        {
            set;
        }

        /// <summary>
        /// The bool payload is the requested check-all state; the presenter can reflect it back
        /// through the write-only IsAllJournalChecked.
        /// </summary>
        event EventHandler<CustomEventArgs<bool>> OnJournalCheckAll;

        event EventHandler OnDelete;
    }
}
