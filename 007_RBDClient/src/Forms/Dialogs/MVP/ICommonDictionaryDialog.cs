/*
 * View contract for a generic dictionary picker grid. The presenter sets the source, columns,
 * title and multiselect mode, and receives the picked rows through OnSelect.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface ICommonDictionaryDialog : IView
    {
        Guid? RelatedObjectId { get; set; }
        bool AllowMultiselect { set; }
        bool ShowAppayButton { set; }
        String FormTitle { set; }
        List<Object> ObjectsList { get; }
        object SetFocusRow { set; }

        GridView Grid { get; }

        /// <summary>
        /// Generic so any entity type can be bound; PopulateColumns then maps its fields to column
        /// captions.
        /// </summary>
        void SetSource<T>( IEnumerable<T> source );
        void PopulateColumns( Dictionary<string, string> items );
        /// <summary>
        /// The payload is an array because multiselect may return several rows.
        /// </summary>
        event EventHandler<CustomEventArgs<object[]>> OnSelect;
    }
}
