/*
 * View contract for an editable dictionary grid. The presenter sets the title and source and can
 * limit it to single selection. It reacts to cell clicks, new rows, delete and close.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    public interface IEditableDictionaryControl : IView
    {
        string Title { set; }
        /// <summary>
        /// The rows currently selected, read on delete.
        /// </summary>
        List<object> SelectedItems { get; }

        void SetSingleMode();
        void SetSource(IEnumerable<object> source);
        void PopulateColumns(List<GridColumnEntity> items);

        /// <summary>
        /// Carries an object and a string from the clicked cell.
        /// </summary>
        event Action<object, string> OnCellClick;
        event Action OnAddNewRow;
        event Action OnDelete;
        event Action OnClose;
    }
}
