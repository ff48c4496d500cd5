/*
 * Holds the settings for one grid column as settable properties; the constructor presets a new
 * column to width 100, visible, not editable and bound to a data field, so callers set only what
 * differs.
 */
using DevExpress.Data;
namespace RBD.Client.Services.Import.Common.Entities.ControlEntities
{
    public class GridColumnEntity
    {
        public GridColumnEntity()
        {
            Width = 100;
            IsEditable = false;
            IsVisible = true;
            UnboundType = UnboundColumnType.Bound;
        }
        public bool Fixed { get; set; }
        public bool HasSummary { get; set; }
        /// <summary>
        /// SortAscending and SortDescending are separate flags, and nothing here stops both from
        /// being true at once.
        /// </summary>
        public bool SortAscending { get; set; }
        public bool SortDescending { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; }
        public bool IsVisible { get; set; }
        public bool IsHyperlink { get; set; }
        public bool IsCentered { get; set; }
        public bool IsMemo { get; set; }
        public bool IsProgress { get; set; }
        public bool IsEditable { get; set; }
        public UnboundColumnType UnboundType { get; set; }
    }
}
