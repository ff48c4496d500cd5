/*
 * A DevExpress checked-list item that carries an arbitrary payload object in Data.
 */
using DevExpress.XtraEditors.Controls;

namespace RBD.Client.Forms.Dialogs.Export.ExportControls
{
    public class CheckedListBoxItemWithData : CheckedListBoxItem
    {
        public object Data { get; set; }
    }
}
