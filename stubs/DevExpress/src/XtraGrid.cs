// Stand-in for the DevExpress WinForms library (DevExpress.XtraGrid, DevExpress.XtraPrinting): GridControl with a
// GridView, drawn by a DataGridView in virtual mode; the view's columns, rows, focus, selection, editing and events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraPrinting
{
    public class XlsExportOptions
    {
        public bool ExportHyperlinks { get; set; } = true;
        public bool ShowGridLines { get; set; }
        public bool UseNativeFormat { get; set; }
    }

    /// <summary>Writes an .xls workbook (HSSF, through the served NPOI): one sheet, the rows' texts in order.</summary>
    internal static class XlsExport
    {
        public static void Write(string fileName, IEnumerable<IEnumerable<string>> rows)
        {
            var book = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet = book.CreateSheet("Sheet");
            int r = 0;
            foreach (var row in rows)
            {
                var sheetRow = sheet.CreateRow(r++);
                int c = 0;
                foreach (var text in row) sheetRow.CreateCell(c++).SetCellValue(text);
            }
            using (var file = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                book.Write(file);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public interface INavigatorOwner { }

    public interface INavigatableControl
    {
        void AddNavigator(INavigatorOwner owner);
        void RemoveNavigator(INavigatorOwner owner);
        bool IsActionEnabled(NavigatorButtonType type);
        void DoAction(NavigatorButtonType type);
        int Position { get; }
        int RecordCount { get; }
    }

    public class NavigatorButtonBase
    {
        public NavigatorButtonBase(NavigatorButtonType type) { ButtonType = type; }
        public NavigatorButtonType ButtonType { get; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public string Hint { get; set; }
    }

    public class NavigatorButton : NavigatorButtonBase { public NavigatorButton(NavigatorButtonType type) : base(type) { } }

    public class ControlNavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton(NavigatorButtonType.First);
        public NavigatorButton PrevPage { get; } = new NavigatorButton(NavigatorButtonType.PrevPage);
        public NavigatorButton Prev { get; } = new NavigatorButton(NavigatorButtonType.Prev);
        public NavigatorButton Next { get; } = new NavigatorButton(NavigatorButtonType.Next);
        public NavigatorButton NextPage { get; } = new NavigatorButton(NavigatorButtonType.NextPage);
        public NavigatorButton Last { get; } = new NavigatorButton(NavigatorButtonType.Last);
        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append);
        public NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove);
        public NavigatorButton Edit { get; } = new NavigatorButton(NavigatorButtonType.Edit);
        public NavigatorButton EndEdit { get; } = new NavigatorButton(NavigatorButtonType.EndEdit);
        public NavigatorButton CancelEdit { get; } = new NavigatorButton(NavigatorButtonType.CancelEdit);
        internal IEnumerable<NavigatorButton> All { get { return new[] { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }; } }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButtonBase button) { Button = button; }
        public NavigatorButtonBase Button { get; }
        public bool Handled { get; set; }
    }
    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>A strip of record buttons and a "{0} of {1}" text.</summary>
    public class NavigatorBase : ToolStrip
    {
        string textStringFormat = "{0} / {1}";
        public NavigatorBase() { GripStyle = ToolStripGripStyle.Hidden; Dock = DockStyle.Bottom; }
        public string TextStringFormat { get { return textStringFormat; } set { textStringFormat = value; RefreshStrip(); } }
        internal virtual void RefreshStrip() { }
    }

    /// <summary>The navigator of a control (a grid's EmbeddedNavigator): its buttons act on NavigatableControl.</summary>
    public class ControlNavigator : NavigatorBase, INavigatorOwner
    {
        readonly ToolStripLabel label = new ToolStripLabel();
        public ControlNavigatorButtons Buttons { get; } = new ControlNavigatorButtons();
        public INavigatableControl NavigatableControl { get; set; }
        public event NavigatorButtonClickEventHandler ButtonClick;

        internal override void RefreshStrip()
        {
            SuspendLayout();
            Items.Clear();
            var faces = new Dictionary<NavigatorButtonType, string>
            {
                { NavigatorButtonType.First, "|◀" }, { NavigatorButtonType.PrevPage, "◀◀" }, { NavigatorButtonType.Prev, "◀" },
                { NavigatorButtonType.Next, "▶" }, { NavigatorButtonType.NextPage, "▶▶" }, { NavigatorButtonType.Last, "▶|" },
                { NavigatorButtonType.Append, "+" }, { NavigatorButtonType.Remove, "−" }, { NavigatorButtonType.Edit, "✎" },
                { NavigatorButtonType.EndEdit, "✓" }, { NavigatorButtonType.CancelEdit, "✗" },
            };
            foreach (var b in Buttons.All.Where(b => b.Visible))
            {
                var enabled = b.Enabled && (NavigatableControl?.IsActionEnabled(b.ButtonType) ?? true);
                Items.Add(new ToolStripButton(faces[b.ButtonType], null, (s, e) => Press(b)) { Enabled = enabled, ToolTipText = b.Hint });
            }
            if (NavigatableControl != null)
            {
                label.Text = string.Format(TextStringFormat, NavigatableControl.Position + 1, NavigatableControl.RecordCount);
                Items.Add(label);
            }
            ResumeLayout();
        }

        public new void Refresh() { RefreshStrip(); base.Refresh(); }

        void Press(NavigatorButtonBase button)
        {
            var e = new NavigatorButtonClickEventArgs(button);
            ButtonClick?.Invoke(this, e);
            if (!e.Handled) NavigatableControl?.DoAction(button.ButtonType);
            RefreshStrip();
        }
    }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum ColumnFilterMode { Value, DisplayText }

    public class GridLevelNodeCollection : List<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { base.AddRange(nodes); }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridSummaryItem
    {
        public string FieldName { get; set; }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        public object SummaryValue { get; internal set; }
        public string GetDisplayText(object value) { return string.IsNullOrEmpty(DisplayFormat) ? value?.ToString() : string.Format(DisplayFormat, value); }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
    }

    public class ViewCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views) { base.AddRange(views); }
    }

    /// <summary>
    /// The grid: shows its MainView's rows and columns in a DataGridView (virtual mode, so the values come from the
    /// view), with the embedded navigator underneath.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;

        internal readonly DataGridView Grid;
        BaseView mainView;
        object dataSource;
        int updates;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AutoGenerateColumns = false, RowHeadersWidth = 24, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false, BackgroundColor = SystemColors.Window, EditMode = DataGridViewEditMode.EditOnEnter,
            };
            Grid.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(Grid);
            Controls.Add(FilterStrip);
            EmbeddedNavigator.Visible = false;
            Controls.Add(EmbeddedNavigator);
            Size = new Size(400, 200);
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        internal readonly Panel FilterStrip = new Panel { Dock = DockStyle.Top, Height = 22, Visible = false };
        public bool UseEmbeddedNavigator
        {
            get { return EmbeddedNavigator.Visible; }
            set { EmbeddedNavigator.Visible = value; EmbeddedNavigator.RefreshStrip(); }
        }
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public ViewCollection Views { get { return ViewCollection; } }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public ToolTipController ToolTipController { get; set; }
        public DefaultBoolean AllowRestoreSelectionAndFocusedRow { get; set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                    value.GridControl = this;
                    value.OnGridControlChanged();
                }
            }
        }
        public BaseView DefaultView { get { return MainView; } }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; (MainView as ColumnView)?.OnDataSourceChanged(); }
        }

        public void RefreshDataSource() { (MainView as ColumnView)?.RefreshData(); }
        public void BeginUpdate() { updates++; }
        public void EndUpdate() { if (--updates <= 0) { updates = 0; (MainView as ColumnView)?.RefreshData(); } }
        internal bool IsUpdating { get { return updates > 0; } }
        public void BeginInit() { updates++; }
        public void EndInit() { updates = Math.Max(0, updates - 1); (MainView as ColumnView)?.OnDataSourceChanged(); }

        /// <summary>Writes the main view's visible columns and shown rows to an .xls workbook and opens nothing.</summary>
        public void ExportToXls(string fileName) { ExportToXls(fileName, new XtraPrinting.XlsExportOptions()); }
        /// <summary>
        /// The options argument is ignored in this stub, unlike DevExpress, which applies
        /// XlsExportOptions such as ShowGridLines or ExportHyperlinks to the exported workbook;
        /// here only the main view's ExportToXls decides what is written.
        /// </summary>
        public void ExportToXls(string fileName, XtraPrinting.XlsExportOptions options) { (MainView as ColumnView)?.ExportToXls(fileName); }

        /// <summary>Prints the shown rows through a PrintPreviewDialog.</summary>
        public void ShowPrintPreview()
        {
            // This stub prints only the view's rows as plain text lines, drawn top to bottom in
            // the control's font through the WinForms PrintPreviewDialog. DevExpress instead
            // renders the grid with its headers, cell borders and appearances in its own print
            // preview window.
            var view = MainView as ColumnView;
            if (view == null) return;
            var lines = view.GetTextLines();
            int line = 0;
            using (var doc = new System.Drawing.Printing.PrintDocument())
            using (var dialog = new PrintPreviewDialog { Document = doc })
            {
                doc.BeginPrint += (s, e) => line = 0;
                doc.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    var font = Font;
                    while (line < lines.Count && y + font.Height < e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[line++].Replace('\t', ' ').Replace("  ", " | "), font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.Height;
                    }
                    e.HasMorePages = line < lines.Count;
                };
                dialog.ShowDialog(FindForm());
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        bool allowEdit = true;
        internal Action AllowEditChanged;
        /// <summary>Applied to the shown cells when set, as the library does.</summary>
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; AllowEditChanged?.Invoke(); } }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column of a view: shows FieldName's value under Caption at VisibleIndex, edited by ColumnEdit.</summary>
    public class GridColumn
    {
        bool visible;
        int visibleIndex = -1, width = 75;
        string caption, fieldName = "";
        RepositoryItem columnEdit;
        public GridColumn() { OptionsColumn.AllowEditChanged = () => View?.ApplyReadOnly(); }
        public ColumnView View { get; internal set; }
        public string Name { get; set; }
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (value && visibleIndex < 0 && View != null) visibleIndex = View.Columns.Count(c => c.visible && c != this && c.visibleIndex >= 0);
                if (!value) visibleIndex = -1;
                Changed();
            }
        }
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; visible = value >= 0; Changed(); }
        }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public UnboundColumnType UnboundType { get; set; }
        public ColumnFilterMode FilterMode { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
        public int GroupIndex { get; set; } = -1;
        public FixedStyle Fixed { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public bool ReadOnly { get { return OptionsColumn.ReadOnly || !OptionsColumn.AllowEdit; } }
        void Changed() { View?.OnColumnChanged(this); }
        public override string ToString() { return Caption; }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        readonly List<GridColumn> list = new List<GridColumn>();
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public int Count { get { return list.Count; } }
        public GridColumn this[int index] { get { return list[index]; } }
        /// <summary>The column of that field name (else of that name); null when there is none.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName) { return list.FirstOrDefault(c => c.FieldName == fieldName); }
        public GridColumn ColumnByName(string name) { return list.FirstOrDefault(c => c.Name == name); }
        public void Add(GridColumn column) { Attach(column); view.LayoutChanged(); }
        public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName }; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Attach(c); view.LayoutChanged(); }
        public void Remove(GridColumn column) { if (list.Remove(column)) { column.View = null; view.LayoutChanged(); } }
        public void Clear() { foreach (var c in list) c.View = null; list.Clear(); view.LayoutChanged(); }
        void Attach(GridColumn column)
        {
            column.View = view;
            list.Add(column);
            if (column.Visible && column.VisibleIndex < 0) column.VisibleIndex = list.Count(c => c.Visible) - 1;
        }
        public IEnumerator<GridColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        internal ColumnView View;
        public void AddRange(GridColumnSortInfo[] infos) { base.AddRange(infos); View?.RefreshData(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum GridAnimationType { Default, NeverAnimate, AnimateAllContent, AnimateFocusedItem }
    public enum ScrollVisibility { Never, Always, Auto }

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public string DisplayText { get; set; }
        public object CellValue { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public Utils.Drawing.GraphicsCache Cache { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public object Info { get; internal set; }
        public object Painter { get; internal set; }
        public bool Handled { get; set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prev, GridColumn focused) { PrevFocusedColumn = prev; FocusedColumn = focused; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public int ListSourceRowIndex { get; internal set; }
        public int RowHandle { get; internal set; }
        public object Row { get; internal set; }
        public bool IsGetData { get; internal set; }
        public bool IsSetData { get; internal set; }
        public object Value { get; set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Value1 { get; internal set; }
        public object Value2 { get; internal set; }
        public int ListSourceRowIndex1 { get; internal set; }
        public int ListSourceRowIndex2 { get; internal set; }
        public ColumnSortOrder SortOrder { get; internal set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public int ListSourceRowIndex { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow) { ListSourceRow = listSourceRow; }
        public int ListSourceRow { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText) { RowHandle = rowHandle; Row = row; ErrorText = errorText; }
        public int RowHandle { get; }
        public object Row { get; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; } = "";
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class BaseView : Component, ISupportInitialize
    {
        public virtual int RowCount { get { return 0; } }
        public virtual object GetRow(int rowHandle) { return null; }
        GridControl grid;
        public string Name { get; set; }
        public GridControl GridControl { get { return grid; } set { if (grid == value) return; grid = value; OnGridControlChanged(); } }
        internal virtual void OnGridControlChanged() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void LayoutChanged() { }
        public virtual void RefreshData() { }
        public void Focus() { grid?.Focus(); }
        public virtual object DataSource { get { return grid?.DataSource; } }
    }
}
