/*
 * View contract for an import journal list: the presenter pushes entries in, reads checked rows
 * back, and handles check-all and delete events.
 */
using System;
using RBD.Client.MVP;
using System.Collections.Generic;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Import.MVP
{
    public interface IImportJournal : IView
    {

        /// <summary>
        /// Write-only, so the list goes in here and the checked rows come back through
        /// JournalSelections.
        /// </summary>
        IList<RBD.Client.Domain.ImportJournal> JouralList { set; }

        event EventHandler<CustomEventArgs<bool>> OnJournalCheckAll;

        bool IsJouralHasSelections { get; }

        List<int> JournalSelections { get; }

        bool IsAllJournalChecked { set; }

        event EventHandler OnDelete;
    }
}
