// Stand-in for the DevExpress WinForms library (DevExpress.XtraGrid.Views): ColumnView/GridView over the grid's
// DataGridView: rows from the DataSource (sorted, filtered), row handles, focus, selection, editing, events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Rows are the DataSource's list items; a row handle is a row's place in the shown (filtered, sorted) order.
    /// The view fills the grid's DataGridView (virtual mode) and turns its events into the view's.
    /// </summary>
    public class ColumnView : BaseView, INavigatableControl
    {
        IList list = new object[0];
        IBindingList watched;
        List<int> rows = new List<int>();
        int initLevel, updateLevel, prevFocused = GridControl.InvalidRowHandle;
        bool layoutDirty, suppressFocus, refreshing;
        DataGridView hooked;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo.View = this;
        }
        public ColumnView(GridControl grid) : this() { GridControl = grid; }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        /// <summary>
        /// Columns in this list group no rows in this stub: rows are never grouped, unlike the
        /// library, where grouped columns gather the data rows under group rows.
        /// </summary>
        public List<GridColumn> GroupedColumns { get; } = new List<GridColumn>();
        readonly Dictionary<GridColumn, string> autoFilter = new Dictionary<GridColumn, string>();
        string filterString = "";

        /// <summary>The filter typed into the auto-filter row ("StartsWith([Field], 'text') And ..."); set to "" to clear it.</summary>
        public string ActiveFilterString
        {
            get { return autoFilter.Count == 0 ? filterString : string.Join(" And ", autoFilter.Select(f => "StartsWith([" + f.Key.FieldName + "], '" + f.Value.Replace("'", "''") + "')")); }
            // A filter string set here is kept and read back only while no auto-filter text is
            // typed. It never hides rows, because RowVisible looks only at the auto-filter boxes
            // and CustomRowFilter. This differs from the library, which parses the criteria and
            // filters the rows by them. An empty string clears the typed texts and empties their
            // boxes.
            set
            {
                filterString = value ?? "";
                if (filterString.Length > 0 || autoFilter.Count == 0) return;
                autoFilter.Clear();
                if (GridControl != null) foreach (Control c in GridControl.FilterStrip.Controls) c.Text = "";
            }
        }
        public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";
        public override object DataSource { get { return GridControl?.DataSource; } }
        // Only the grid's MainView drives its DataGridView; the other views of its ViewCollection wait.
        DataGridView Grid { get { return GridControl != null && GridControl.MainView == this ? GridControl.Grid : null; } }

        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler MouseLeave;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler DataSourceChanged;
        public event EventHandler StartSorting;
        public event EventHandler EndSorting;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowStyleEventHandler RowStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowFilterEventHandler CustomRowFilter;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event EventHandler SelectionChanged;
        public event EventHandler Layout;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event EventHandler ColumnChanged;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event RowCellStyleEventHandler RowCellStyle;

        internal void OnColumnChanged(GridColumn column) { ColumnChanged?.Invoke(column, EventArgs.Empty); LayoutChanged(); }

        /// <summary>Asks ValidatingEditor about the focused cell's value; false when a handler finds it invalid.</summary>
        public bool ValidateEditor()
        {
            if (ValidatingEditor == null || Grid?.CurrentCell == null) return true;
            var e = new BaseContainerValidateEditorEventArgs(Grid.IsCurrentCellInEditMode ? Grid.CurrentCell.EditedFormattedValue : FocusedValue);
            ValidatingEditor(this, e);
            if (!e.Valid) Grid.CurrentCell.ErrorText = e.ErrorText ?? "";
            return e.Valid;
        }

        // ---- set-up ----
        public override void BeginInit() { initLevel++; }
        public override void EndInit() { if (--initLevel <= 0) { initLevel = 0; LayoutChanged(); } }
        public void BeginUpdate() { updateLevel++; }
        public void EndUpdate() { if (--updateLevel <= 0) { updateLevel = 0; LayoutChanged(); RefreshData(); } }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); }
        bool Suspended { get { return initLevel > 0 || updateLevel > 0 || GridControl == null || GridControl.IsUpdating; } }

        internal override void OnGridControlChanged()
        {
            if (GridControl == null || hooked == Grid) return;
            hooked = Grid;
            GridControl.EmbeddedNavigator.NavigatableControl = this;
            var g = Grid;
            g.CellValueNeeded += (s, e) => e.Value = CellValue(e.RowIndex, ColumnAt(e.ColumnIndex), g.Columns[e.ColumnIndex]);
            g.CellValuePushed += (s, e) => PushValue(e.RowIndex, ColumnAt(e.ColumnIndex), g.Columns[e.ColumnIndex], e.Value);
            g.CellFormatting += OnCellFormatting;
            g.CurrentCellChanged += (s, e) => OnFocusMoved();
            g.CellMouseClick += OnCellMouseClick;
            g.ColumnHeaderMouseClick += OnHeaderClick;
            g.CellBeginEdit += OnCellBeginEdit;
            g.CellEndEdit += (s, e) => HiddenEditor?.Invoke(this, EventArgs.Empty);
            g.EditingControlShowing += (s, e) => ShownEditor?.Invoke(this, EventArgs.Empty);
            g.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (g.IsCurrentCellDirty && g.CurrentCell is DataGridViewCheckBoxCell)
                    g.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            g.CellContentClick += OnCellContentClick;
            g.RowValidating += OnRowValidating;
            g.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            g.Click += (s, e) => Click?.Invoke(this, e);
            g.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            g.MouseMove += (s, e) => MouseMove?.Invoke(this, Shift(e));
            g.MouseDown += (s, e) => MouseDown?.Invoke(this, Shift(e));
            g.MouseUp += (s, e) => MouseUp?.Invoke(this, Shift(e));
            g.ColumnWidthChanged += (s, e) => PlaceFilterBoxes();
            g.Scroll += (s, e) => PlaceFilterBoxes();
            g.SizeChanged += (s, e) => PlaceFilterBoxes();
            g.Paint += (s, e) => PlaceFilterBoxes();
            g.MouseLeave += (s, e) => MouseLeave?.Invoke(this, e);
            g.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            g.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
            g.KeyPress += (s, e) => KeyPress?.Invoke(this, e);
            g.GotFocus += (s, e) => GotFocus?.Invoke(this, e);
            g.LostFocus += (s, e) => LostFocus?.Invoke(this, e);
            g.CellToolTipTextNeeded += (s, e) => { var c = ColumnAt(e.ColumnIndex); if (e.RowIndex < 0 && c != null) e.ToolTipText = c.ToolTip; };
            LayoutChanged();
            OnDataSourceChanged();
        }

        internal void OnDataSourceChanged()
        {
            if (watched != null) watched.ListChanged -= OnListChanged;
            list = DataSourceHelper.GetList(DataSource);
            watched = list as IBindingList;
            if (watched != null) watched.ListChanged += OnListChanged;
            // A column without an editor of its own shows its field's type (a bool field: a check box), known once the data is.
            if (Grid != null && Grid.Columns.Cast<DataGridViewColumn>().Any(dc => dc.Tag is GridColumn gc && ShowsCheckBox(gc) != (dc is DataGridViewCheckBoxColumn)))
                LayoutChanged();
            else RefreshData();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { Grid?.Invalidate(); return; }
            if (!refreshing) RefreshData();
        }

        /// <summary>Rebuilds the DataGridView's columns from the view's visible columns.</summary>
        public override void LayoutChanged()
        {
            if (Suspended || Grid == null) { layoutDirty = true; return; }
            layoutDirty = false;
            var g = Grid;
            if (g.IsCurrentCellInEditMode) g.EndEdit();
            suppressFocus = true;
            try
            {
                g.RowCount = 0;
                dataErrorMarks.Clear();
                g.Columns.Clear();
                bool frozen = true;
                foreach (var col in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList())
                {
                    var dc = CreateGridColumn(col);
                    dc.Tag = col;
                    dc.Name = col.Name;
                    dc.HeaderText = col.OptionsColumn.ShowCaption ? col.Caption : "";
                    dc.Width = Math.Max(col.Width, Math.Max(5, col.MinWidth));
                    dc.MinimumWidth = Math.Max(2, col.MinWidth);
                    dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    dc.ReadOnly = !IsEditable(col);
                    dc.Resizable = col.OptionsColumn.AllowSize && !col.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                    dc.DefaultCellStyle.Alignment = Align(col.AppearanceCell.TextOptions.HAlignment);
                    dc.DefaultCellStyle.WrapMode = col.AppearanceCell.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.NotSet;
                    dc.HeaderCell.Style.Alignment = Align(col.AppearanceHeader.TextOptions.HAlignment);
                    if (col.AppearanceCell.Options.UseForeColor) dc.DefaultCellStyle.ForeColor = col.AppearanceCell.ForeColor;
                    if (col.AppearanceCell.Options.UseFont) dc.DefaultCellStyle.Font = col.AppearanceCell.Font;
                    frozen &= col.Fixed == FixedStyle.Left;
                    dc.Frozen = frozen;
                    // A fixed (frozen) column keeps its width: the grid refuses Fill while a frozen column follows it.
                    if (frozen) dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    if (col.SortOrder != ColumnSortOrder.None) dc.HeaderCell.SortGlyphDirection = col.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                    g.Columns.Add(dc);
                }
            }
            finally { suppressFocus = false; }
            suppressFocus = true;
            try { ApplyViewOptions(g); } finally { suppressFocus = false; }
            BuildFilterRow();
            RefreshData();
            Layout?.Invoke(this, EventArgs.Empty);
        }

        internal virtual void ApplyViewOptions(DataGridView g) { }

        static DataGridViewContentAlignment Align(HorzAlignment a)
        {
            return a == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : a == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
        }

        bool ShowsCheckBox(GridColumn col)
        {
            return col.ColumnEdit is RepositoryItemCheckEdit || col.ColumnEdit == null && (GetColumnType(col) == typeof(bool) || GetColumnType(col) == typeof(bool?));
        }

        DataGridViewColumn CreateGridColumn(GridColumn col)
        {
            var edit = col.ColumnEdit;
            if (ShowsCheckBox(col))
                return new DataGridViewCheckBoxColumn { ThreeState = false };
            if (edit is RepositoryItemLookUpEditBase look && IsEditable(col))
            {
                var c = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton, FlatStyle = FlatStyle.Flat };
                c.Items.AddRange(DataSourceHelper.GetList(look.DataSource).Cast<object>().Select(r => look.DisplayFormat.Format(DataSourceHelper.GetValue(r, look.DisplayMember))).Distinct().ToArray());
                return c;
            }
            if (edit is RepositoryItemComboBox combo && IsEditable(col))
            {
                var c = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton, FlatStyle = FlatStyle.Flat };
                c.Items.AddRange(combo.Items.Select(i => i?.ToString() ?? "").Distinct().ToArray());
                return c;
            }
            // Mono's DataGridViewLinkColumn.TrackVisitedState setter throws while the column has no grid: the default stays.
            if (edit is RepositoryItemHyperLinkEdit) return new DataGridViewLinkColumn();
            if (edit is RepositoryItemButtonEdit be && !(edit is RepositoryItemPopupBase) && be.TextEditStyle == TextEditStyles.HideTextEditor)
                return new DataGridViewButtonColumn { Text = be.Buttons.FirstOrDefault()?.Face ?? "…", UseColumnTextForButtonValue = false };
            return new DataGridViewTextBoxColumn();
        }

        internal Type GetColumnType(GridColumn col)
        {
            switch (IsUnbound(col) ? col.UnboundType : UnboundColumnType.Bound)
            {
                case UnboundColumnType.Boolean: return typeof(bool);
                case UnboundColumnType.Integer: return typeof(int);
                case UnboundColumnType.Decimal: return typeof(decimal);
                case UnboundColumnType.DateTime: return typeof(DateTime);
                case UnboundColumnType.String: return typeof(string);
                case UnboundColumnType.Object: return typeof(object);
            }
            if (list is ITypedList typed)
            {
                var prop = typed.GetItemProperties(null).Find(col.FieldName, true);
                if (prop != null) return prop.PropertyType;
            }
            var itemType = list.GetType().IsGenericType ? list.GetType().GetGenericArguments()[0] : null;
            if (itemType != null && !col.FieldName.Contains("."))
            {
                var p = TypeDescriptor.GetProperties(itemType).Find(col.FieldName, true);
                if (p != null) return p.PropertyType;
            }
            return DataSourceHelper.GetMemberType(list, col.FieldName) ?? typeof(object);
        }

        /// <summary>The shown columns' cells are read-only where their column is not editable.</summary>
        internal void ApplyReadOnly() { if (Grid != null) foreach (DataGridViewColumn dc in Grid.Columns) if (dc.Tag is GridColumn gc) dc.ReadOnly = !IsEditable(gc); }
        bool IsEditable(GridColumn col) { return ViewEditable && col.OptionsColumn.AllowEdit && !col.OptionsColumn.ReadOnly && !(col.ColumnEdit?.ReadOnly ?? false); }
        internal virtual bool ViewEditable { get { return true; } }

        GridColumn ColumnAt(int index) { return Grid != null && index >= 0 && index < Grid.Columns.Count ? Grid.Columns[index].Tag as GridColumn : null; }
        int GridIndexOf(GridColumn col) { if (Grid == null) return -1; foreach (DataGridViewColumn dc in Grid.Columns) if (dc.Tag == col) return dc.Index; return -1; }

        // ---- rows ----
        /// <summary>Takes the rows again from the DataSource, filters and sorts them, keeps the focused row's place.</summary>
        public override void RefreshData()
        {
            if (Suspended || Grid == null) return;
            if (layoutDirty) { LayoutChanged(); return; }
            refreshing = true;
            try
            {
                int focused = FocusedRowHandle;
                list = DataSourceHelper.GetList(DataSource);
                var order = Enumerable.Range(0, list.Count).Where(RowVisible).ToList();
                var sorts = SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).Select(s => Tuple.Create(s.Column, s.SortOrder))
                    .Concat(Columns.Where(c => c.SortOrder != ColumnSortOrder.None && !SortInfo.Any(s => s.Column == c)).Select(c => Tuple.Create(c, c.SortOrder))).ToList();
                if (sorts.Count > 0)
                {
                    StartSorting?.Invoke(this, EventArgs.Empty);
                    order = order.OrderBy(i => i, Comparer<int>.Create((a, b) => CompareRows(a, b, sorts))).ToList();
                    EndSorting?.Invoke(this, EventArgs.Empty);
                }
                rows = order;
                var g = Grid;
                suppressFocus = true;
                try
                {
                    if (g.IsCurrentCellInEditMode) g.CancelEdit();
                    ApplyViewOptions(g);
                    if (GridControl.FilterStrip.Visible != ShowsAutoFilterRow) BuildFilterRow();
                    ApplyReadOnly();
                    g.RowCount = 0;
                    dataErrorMarks.Clear();
                    if (g.Columns.Count > 0) g.RowCount = rows.Count;
                    if (rows.Count > 0 && g.Columns.Count > 0)
                    {
                        int f = Math.Max(0, Math.Min(focused < 0 ? 0 : focused, rows.Count - 1));
                        g.CurrentCell = g[FirstFocusableColumn(), f];
                        // The library opens no editor when its data is refreshed (EditOnEnter began one in the focused cell).
                        if (g.IsCurrentCellInEditMode) g.CancelEdit();
                    }
                }
                finally { suppressFocus = false; }
                g.Invalidate();
                OnFocusMoved();
                if (GridControl.UseEmbeddedNavigator) GridControl.EmbeddedNavigator.RefreshStrip();
            }
            finally { refreshing = false; }
        }

        int FirstFocusableColumn()
        {
            foreach (DataGridViewColumn dc in Grid.Columns) if (dc.Visible && ((dc.Tag as GridColumn)?.OptionsColumn.AllowFocus ?? true)) return dc.Index;
            return 0;
        }

        /// <summary>Mouse positions relative to the grid control (the data area may stand below the filter row).</summary>
        MouseEventArgs Shift(MouseEventArgs e) { return Grid.Left == 0 && Grid.Top == 0 ? e : new MouseEventArgs(e.Button, e.Clicks, e.X + Grid.Left, e.Y + Grid.Top, e.Delta); }

        bool RowVisible(int listIndex)
        {
            if (CustomRowFilter != null)
            {
                var e = new RowFilterEventArgs(listIndex);
                CustomRowFilter(this, e);
                if (e.Handled) return e.Visible;
            }
            foreach (var f in autoFilter)
                if (!DisplayText(ListValue(listIndex, f.Key), f.Key).StartsWith(f.Value, StringComparison.CurrentCultureIgnoreCase)) return false;
            return true;
        }

        internal virtual bool ShowsAutoFilterRow { get { return false; } }

        /// <summary>The auto-filter row: a text box above each column; typing keeps the rows whose text begins so.</summary>
        void BuildFilterRow()
        {
            var strip = GridControl.FilterStrip;
            strip.Visible = ShowsAutoFilterRow;
            strip.Controls.Clear();
            if (!strip.Visible) return;
            foreach (DataGridViewColumn dc in Grid.Columns)
            {
                var col = dc.Tag as GridColumn;
                if (col == null || !col.OptionsFilter.AllowAutoFilter) continue;
                var box = new TextBox { Tag = dc, BorderStyle = BorderStyle.FixedSingle, Text = autoFilter.TryGetValue(col, out var t) ? t : "" };
                box.TextChanged += (s, e) =>
                {
                    if (box.Text.Length == 0) autoFilter.Remove(col); else autoFilter[col] = box.Text;
                    RefreshData();
                    ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
                };
                strip.Controls.Add(box);
            }
            PlaceFilterBoxes();
        }

        void PlaceFilterBoxes()
        {
            var strip = GridControl?.FilterStrip;
            if (strip == null || !strip.Visible) return;
            foreach (Control c in strip.Controls)
            {
                var dc = (DataGridViewColumn)c.Tag;
                // A box of the former layout (Mono keeps a cleared column's DataGridView and Index) is left until the row is rebuilt.
                if (!Grid.Columns.Contains(dc)) continue;
                var r = Grid.GetColumnDisplayRectangle(dc.Index, false);
                var bounds = new Rectangle(Grid.Left + r.X, 0, r.Width, strip.Height);
                if (c.Visible != r.Width > 0) c.Visible = r.Width > 0;
                if (c.Bounds != bounds) c.Bounds = bounds;
            }
        }

        int CompareRows(int a, int b, List<Tuple<GridColumn, ColumnSortOrder>> sorts)
        {
            foreach (var s in sorts)
            {
                object va = ListValue(a, s.Item1), vb = ListValue(b, s.Item1);
                int r;
                var e = new CustomColumnSortEventArgs { Column = s.Item1, Value1 = va, Value2 = vb, ListSourceRowIndex1 = a, ListSourceRowIndex2 = b, SortOrder = s.Item2 };
                if (s.Item1.SortMode == ColumnSortMode.Custom && CustomColumnSort != null) CustomColumnSort(this, e);
                if (e.Handled) r = e.Result;
                else if (s.Item1.SortMode == ColumnSortMode.DisplayText) r = string.Compare(DisplayText(va, s.Item1), DisplayText(vb, s.Item1), StringComparison.CurrentCulture);
                else r = Comparer.Default.Compare(va is IComparable ? va : va?.ToString(), vb is IComparable ? vb : vb?.ToString());
                if (s.Item2 == ColumnSortOrder.Descending) r = -r;
                if (r != 0) return r;
            }
            return a.CompareTo(b);
        }

        /// <summary>A column with an unbound type whose field name the rows hold is bound to that field, as in the library.</summary>
        bool IsUnbound(GridColumn col)
        {
            return col.UnboundType != UnboundColumnType.Bound && ListBindingHelper.GetListItemProperties(list).Find(col.FieldName ?? "", true) == null;
        }

        object ListValue(int listIndex, GridColumn col)
        {
            if (listIndex < 0 || listIndex >= list.Count || col == null) return null;
            var row = list[listIndex];
            if (IsUnbound(col) || CustomUnboundColumnData != null && string.IsNullOrEmpty(col.FieldName))
            {
                var e = new CustomColumnDataEventArgs { Column = col, ListSourceRowIndex = listIndex, RowHandle = rows.IndexOf(listIndex), Row = row, IsGetData = true };
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            return DataSourceHelper.GetValue(row, col.FieldName);
        }

        string DisplayText(object value, GridColumn col)
        {
            string text;
            if (col.ColumnEdit != null && !(col.ColumnEdit is RepositoryItemCheckEdit)) text = col.ColumnEdit.GetDisplayText(value);
            else text = col.DisplayFormat.Format(value);
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs { Column = col, Value = value, DisplayText = text };
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        object CellValue(int handle, GridColumn col, DataGridViewColumn dc)
        {
            var value = GetRowCellValue(handle, col);
            if (dc is DataGridViewCheckBoxColumn)
            {
                var ce = col.ColumnEdit as RepositoryItemCheckEdit;
                return ce != null && !(ce.ValueChecked is bool) ? Equals(value, ce.ValueChecked) : value is bool b && b;
            }
            if (dc is DataGridViewLinkColumn && col.ColumnEdit is RepositoryItemHyperLinkEdit h && !string.IsNullOrEmpty(h.Caption)) return h.Caption;
            return DisplayText(value, col);
        }

        void PushValue(int handle, GridColumn col, DataGridViewColumn dc, object value)
        {
            if (col == null) return;
            if (dc is DataGridViewCheckBoxColumn)
            {
                bool on = value is bool b && b;
                var ce = col.ColumnEdit as RepositoryItemCheckEdit;
                value = ce != null ? (on ? ce.ValueChecked : ce.ValueUnchecked) : on;
                if (ce != null)
                {
                    var ch = new ChangingEventArgs(GetRowCellValue(handle, col), value);
                    ce.RaiseEditValueChanging(this, ch);
                    if (ch.Cancel) { Grid.InvalidateCell(dc.Index, handle); return; }
                }
            }
            else if (col.ColumnEdit is RepositoryItemLookUpEditBase look)
            {
                // the combo shows display texts: the value is the key of the row shown by that text
                var row = DataSourceHelper.GetList(look.DataSource).Cast<object>().FirstOrDefault(r => look.DisplayFormat.Format(DataSourceHelper.GetValue(r, look.DisplayMember)) == value as string);
                value = row == null ? null : DataSourceHelper.GetValue(row, look.ValueMember);
            }
            else
            {
                var type = GetColumnType(col);
                try { value = DataSourceHelper.ConvertTo(value, type); }
                catch (Exception) { Grid.InvalidateCell(dc.Index, handle); return; }
            }
            if (Equals(value, GetRowCellValue(handle, col))) return;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(handle, col, value));
            SetRowCellValue(handle, col, value);
            if (col.ColumnEdit is RepositoryItemCheckEdit cce) { cce.RaiseCheckedChanged(this); cce.RaiseEditValueChanged(this); }
            else col.ColumnEdit?.RaiseEditValueChanged(this);
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var col = ColumnAt(e.ColumnIndex);
            if (col == null || e.RowIndex < 0) return;
            var rowApp = RowAppearance(e.RowIndex);
            var app = new AppearanceObject { BackColor = rowApp.BackColor, ForeColor = rowApp.ForeColor };
            if (col.AppearanceCell.Options.UseBackColor) app.BackColor = col.AppearanceCell.BackColor;
            if (col.AppearanceCell.Options.UseForeColor) app.ForeColor = col.AppearanceCell.ForeColor;
            if (RowCellStyle != null)
            {
                var cs = new RowCellStyleEventArgs(e.RowIndex, col, app) { CellValue = GetRowCellValue(e.RowIndex, col) };
                RowCellStyle(this, cs);
            }
            if (CustomDrawCell != null || CustomRowCellEdit != null)
            {
                var args = new RowCellCustomDrawEventArgs { RowHandle = e.RowIndex, Column = col, Appearance = app, CellValue = GetRowCellValue(e.RowIndex, col), DisplayText = e.Value as string };
                // Only the DisplayText and the Appearance colours a handler leaves behind are used
                // here, and the grid then paints the cell itself. In the library, a handler may
                // paint the cell on its own and set Handled.
                CustomDrawCell?.Invoke(this, args);
                if (args.DisplayText != null && e.Value is string && args.DisplayText != (string)e.Value) { e.Value = args.DisplayText; e.FormattingApplied = true; }
            }
            ShowDataErrors(e.RowIndex, e.ColumnIndex, col);
            if (!app.BackColor.IsEmpty) e.CellStyle.BackColor = Color.FromArgb(255, app.BackColor);
            if (!app.ForeColor.IsEmpty) e.CellStyle.ForeColor = app.ForeColor;
            if (app.TextOptions.HAlignment != HorzAlignment.Default) e.CellStyle.Alignment = Align(app.TextOptions.HAlignment);
        }

        // Cells and rows whose error text comes from their row object (IDXDataErrorInfo), so that an error set
        // by SetColumnError stays untouched.
        readonly HashSet<object> dataErrorMarks = new HashSet<object>();

        /// <summary>A row object that reports its own errors (IDXDataErrorInfo) marks the cell and the row.</summary>
        void ShowDataErrors(int rowIndex, int columnIndex, GridColumn col)
        {
            if (!(GetRow(rowIndex) is DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo data)) return;
            var cell = Grid[columnIndex, rowIndex];
            if (!string.IsNullOrEmpty(col.FieldName) && (cell.ErrorText.Length == 0 || dataErrorMarks.Contains(cell)))
            {
                var info = new DevExpress.XtraEditors.DXErrorProvider.ErrorInfo();
                data.GetPropertyError(col.FieldName, info);
                var text = info.ErrorText ?? "";
                if (cell.ErrorText != text) cell.ErrorText = text;
                if (text.Length > 0) dataErrorMarks.Add(cell); else dataErrorMarks.Remove(cell);
            }
            var row = Grid.Rows[rowIndex];
            if (columnIndex == 0 && (row.ErrorText.Length == 0 || dataErrorMarks.Contains(row)))
            {
                var info = new DevExpress.XtraEditors.DXErrorProvider.ErrorInfo();
                data.GetError(info);
                var text = info.ErrorText ?? "";
                if (row.ErrorText != text) row.ErrorText = text;
                if (text.Length > 0) dataErrorMarks.Add(row); else dataErrorMarks.Remove(row);
            }
        }

        internal virtual AppearanceObject RowAppearance(int handle)
        {
            var app = new AppearanceObject();
            if (RowStyle != null)
            {
                var e = new RowStyleEventArgs(handle, app);
                RowStyle(this, e);
            }
            return app;
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var col = ColumnAt(e.ColumnIndex);
            if (col == null) return;
            if (!IsEditable(col)) { e.Cancel = true; return; }
            var item = col.ColumnEdit;
            if (CustomRowCellEdit != null || CustomRowCellEditForEditing != null)
            {
                var args = new CustomRowCellEditEventArgs(e.RowIndex, col, item);
                CustomRowCellEdit?.Invoke(this, args);
                CustomRowCellEditForEditing?.Invoke(this, args);
                // The repository item a handler picks is checked only for ReadOnly. The
                // DataGridView column keeps the editor that LayoutChanged built for it, unlike the
                // library, which opens the picked editor in that cell.
                item = args.RepositoryItem;
            }
            if (item != null && item.ReadOnly) { e.Cancel = true; return; }
            var c = new CancelEventArgs();
            ShowingEditor?.Invoke(this, c);
            e.Cancel = c.Cancel;
        }

        void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var col = ColumnAt(e.ColumnIndex);
            if (col == null || e.RowIndex < 0) return;
            if (col.ColumnEdit is RepositoryItemHyperLinkEdit link) link.RaiseClick(this);
            else if (col.ColumnEdit is RepositoryItemButtonEdit be && Grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && be.Buttons.Count > 0)
                be.RaiseButtonClick(this, new ButtonPressedEventArgs(be.Buttons[0]));
        }

        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var cellRect = Grid.GetCellDisplayRectangle(Math.Max(0, e.ColumnIndex), e.RowIndex, false);
            int x = cellRect.X + e.X + Grid.Left, y = cellRect.Y + e.Y + Grid.Top;
            if (e.ColumnIndex < 0) { var r = Grid.GetRowDisplayRectangle(e.RowIndex, false); x = r.X + e.X + Grid.Left; y = r.Y + e.Y + Grid.Top; }
            var hit = CalcHitInfo(x, y);
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, x, y, e.Delta), e.RowIndex, ColumnAt(e.ColumnIndex)));
            RowClick?.Invoke(this, new RowClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, x, y, e.Delta), e.RowIndex) { HitInfo = hit });
        }

        void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var col = ColumnAt(e.ColumnIndex);
            if (col == null || e.Button != MouseButtons.Left || col.OptionsColumn.AllowSort == DefaultBoolean.False || !AllowSort) return;
            var next = col.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            // Each left click sorts by this column alone, flipping its order, and modifier keys
            // are not looked at. The library adds the column to the existing sort on Shift+click
            // and clears its sort on Ctrl+click.
            foreach (var c in Columns) c.SortOrder = ColumnSortOrder.None;
            SortInfo.Clear();
            col.SortOrder = next;
            foreach (DataGridViewColumn dc in Grid.Columns)
                dc.HeaderCell.SortGlyphDirection = dc.Tag == col ? (next == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending) : SortOrder.None;
            RefreshData();
        }
        internal virtual bool AllowSort { get { return true; } }

        void OnRowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (ValidateRow == null || e.RowIndex < 0 || refreshing) return;
            var args = new ValidateRowEventArgs(e.RowIndex, GetRow(e.RowIndex));
            ValidateRow(this, args);
            if (args.Valid) { Grid.Rows[e.RowIndex].ErrorText = ""; return; }
            var ex = new InvalidRowExceptionEventArgs(e.RowIndex, args.Row, args.ErrorText);
            InvalidRowException?.Invoke(this, ex);
            if (ex.ExceptionMode == ExceptionMode.DisplayError || ex.ExceptionMode == ExceptionMode.Default)
                MessageBox.Show(ex.ErrorText, ex.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (ex.ExceptionMode != ExceptionMode.NoAction && ex.ExceptionMode != ExceptionMode.Ignore) { Grid.Rows[e.RowIndex].ErrorText = args.ErrorText; e.Cancel = true; }
        }

        void OnFocusMoved()
        {
            if (suppressFocus || Grid == null) return;
            int now = FocusedRowHandle;
            if (now == prevFocused || now == GridControl.InvalidRowHandle && rows.Count > 0 && Grid.Columns.Count > 0) return;
            int prev = prevFocused;
            prevFocused = now;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, now));
            if (GridControl.UseEmbeddedNavigator) GridControl.EmbeddedNavigator.RefreshStrip();
        }

        // ---- the view's API ----
        public override int RowCount { get { return rows.Count; } }
        /// <summary>
        /// This equals RowCount because there are no group rows here; in the library, RowCount also
        /// counts the visible group rows.
        /// </summary>
        public int DataRowCount { get { return rows.Count; } }
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count; }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public int GetVisibleRowHandle(int visibleIndex) { return IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle; }
        public int GetFocusedDataSourceRowIndex() { return GetDataSourceRowIndex(FocusedRowHandle); }
        /// <summary>
        /// Always 0 here because rows are never grouped; in the library, a data row under group
        /// rows has a level above 0.
        /// </summary>
        public int GetRowLevel(int rowHandle) { return 0; }
        /// <summary>
        /// The handle comes back unchanged; the library maps a group row's negative handle to a
        /// data row inside that group, and this stub has no group rows.
        /// </summary>
        public int GetDataRowHandleByGroupRowHandle(int rowHandle) { return rowHandle; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rows[rowHandle] : -1; }
        public int GetRowHandle(int dataSourceIndex) { int h = rows.IndexOf(dataSourceIndex); return h < 0 ? GridControl.InvalidRowHandle : h; }

        public override object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) && rows[rowHandle] < list.Count ? list[rows[rowHandle]] : null; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return IsValidRowHandle(rowHandle) ? ListValue(rows[rowHandle], column) : null; }
        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }); }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return column == null ? "" : DisplayText(GetRowCellValue(rowHandle, column), column); }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }); }
        public object FocusedValue { get { return GetRowCellValue(FocusedRowHandle, FocusedColumn); } }

        /// <summary>Writes a cell (the row's member, or CustomUnboundColumnData for an unbound column) and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            int index = rows[rowHandle];
            if (IsUnbound(column))
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs { Column = column, ListSourceRowIndex = index, RowHandle = rowHandle, Row = list[index], IsSetData = true, Value = value });
            else
            {
                var type = GetColumnType(column);
                DataSourceHelper.SetValue(list[index], column.FieldName, type == typeof(object) ? value : DataSourceHelper.ConvertTo(value, type));
            }
            RefreshRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value); }

        public int FocusedRowHandle
        {
            get { var c = Grid?.CurrentCell; return c != null && c.RowIndex < rows.Count ? c.RowIndex : GridControl.InvalidRowHandle; }
            set
            {
                if (Grid == null || !IsValidRowHandle(value) || Grid.Columns.Count == 0) return;
                int col = Grid.CurrentCell?.ColumnIndex ?? FirstFocusableColumn();
                Grid.CurrentCell = Grid[col, value];
                if (!MultiSelectOn) { Grid.ClearSelection(); Grid.Rows[value].Selected = true; }
                OnFocusMoved();
            }
        }

        public GridColumn FocusedColumn
        {
            get { return ColumnAt(Grid?.CurrentCell?.ColumnIndex ?? -1); }
            set
            {
                int i = GridIndexOf(value);
                if (i < 0 || !IsValidRowHandle(FocusedRowHandle)) return;
                var prev = FocusedColumn;
                Grid.CurrentCell = Grid[i, FocusedRowHandle];
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, value));
            }
        }

        public int TopRowIndex
        {
            get { return Grid == null ? 0 : Math.Max(0, Grid.FirstDisplayedScrollingRowIndex); }
            set { if (Grid != null && IsValidRowHandle(value)) Grid.FirstDisplayedScrollingRowIndex = value; }
        }
        /// <summary>
        /// The invalidate argument is ignored. The row is only scrolled to the top when it is not
        /// already displayed.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            if (Grid == null || !IsValidRowHandle(rowHandle) || Grid.Rows[rowHandle].Displayed) return;
            Grid.FirstDisplayedScrollingRowIndex = rowHandle;
        }

        public void RefreshRow(int rowHandle) { if (Grid != null && IsValidRowHandle(rowHandle)) Grid.InvalidateRow(rowHandle); }

        /// <summary>The handle of the first row whose field equals the value (the invalid handle when none does).</summary>
        public int LocateByValue(string fieldName, object value)
        {
            var col = Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName };
            return LocateByValue(0, col, value);
        }
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int h = Math.Max(0, startRowHandle); h < rows.Count; h++)
                if (RepositoryItemLookUpEditBase.KeyEquals(GetRowCellValue(h, column), value)) return h;
            return GridControl.InvalidRowHandle;
        }
        public void ShowEditor() { Grid?.BeginEdit(true); }
        public void HideEditor() { Grid?.CancelEdit(); }
        public void CloseEditor() { if (Grid != null && Grid.IsCurrentCellInEditMode) Grid.EndEdit(); }
        public bool PostEditor() { return Grid == null || Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); }
        /// <summary>
        /// Always true here: this method runs no ValidateRow and posts no pending row. In the
        /// library, it returns false when the row fails validation.
        /// </summary>
        public bool UpdateCurrentRow() { CloseEditor(); return true; }

        public void DeleteRow(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null) return;
            if (row is System.Data.DataRowView drv) drv.Delete();
            else if (!list.IsFixedSize && !list.IsReadOnly) list.Remove(row);
            if (watched == null) RefreshData();
        }
        public void AddNewRow()
        {
            if (watched != null && watched.AllowNew) { watched.AddNew(); RefreshData(); FocusedRowHandle = rows.Count - 1; }
        }

        public void SetColumnError(GridColumn column, string errorText)
        {
            if (Grid == null || !IsValidRowHandle(FocusedRowHandle)) return;
            int i = GridIndexOf(column);
            if (i >= 0) Grid[i, FocusedRowHandle].ErrorText = errorText ?? "";
            else Grid.Rows[FocusedRowHandle].ErrorText = errorText ?? "";
        }
        public string GetColumnError(GridColumn column)
        {
            if (Grid == null || !IsValidRowHandle(FocusedRowHandle)) return "";
            int i = GridIndexOf(column);
            return i >= 0 ? Grid[i, FocusedRowHandle].ErrorText : Grid.Rows[FocusedRowHandle].ErrorText;
        }
        public bool HasColumnErrors { get { return Grid != null && IsValidRowHandle(FocusedRowHandle) && Grid.Rows[FocusedRowHandle].Cells.Cast<DataGridViewCell>().Any(c => c.ErrorText.Length > 0); } }

        // ---- selection ----
        internal virtual bool MultiSelectOn { get { return false; } }
        public int[] GetSelectedRows()
        {
            if (Grid == null) return new int[0];
            if (!MultiSelectOn) return IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
            var set = new SortedSet<int>(Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
            foreach (DataGridViewCell c in Grid.SelectedCells) set.Add(c.RowIndex);
            return set.Where(IsValidRowHandle).ToArray();
        }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public void SelectRow(int rowHandle) { if (Grid != null && IsValidRowHandle(rowHandle)) Grid.Rows[rowHandle].Selected = true; }
        public void ClearSelection() { Grid?.ClearSelection(); }
        public void ClearColumnsFilter() { ActiveFilterString = ""; RefreshData(); ColumnFilterChanged?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Empty body: this stub has no groups to expand, unlike the library, which opens every
        /// group row.
        /// </summary>
        public void ExpandAllGroups() { }
        public void BestFitColumns() { Grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }

        /// <summary>Computes each column's summary (Custom ones through CustomSummaryCalculate: Start, Calculate per row, Finalize).</summary>
        public void UpdateTotalSummary()
        {
            foreach (var col in Columns.Where(c => c.SummaryItem.SummaryType != SummaryItemType.None))
            {
                var item = col.SummaryItem;
                var field = Columns.ColumnByFieldName(item.FieldName ?? col.FieldName) ?? col;
                var values = Enumerable.Range(0, rows.Count).Select(h => GetRowCellValue(h, field)).ToList();
                var nums = values.Where(v => v != null && v is IConvertible && !(v is string)).Select(v => Convert.ToDecimal(v)).ToList();
                switch (item.SummaryType)
                {
                    case SummaryItemType.Count: item.SummaryValue = values.Count; break;
                    case SummaryItemType.Sum: item.SummaryValue = nums.Sum(); break;
                    case SummaryItemType.Min: item.SummaryValue = nums.Count > 0 ? (object)nums.Min() : null; break;
                    case SummaryItemType.Max: item.SummaryValue = nums.Count > 0 ? (object)nums.Max() : null; break;
                    case SummaryItemType.Average: item.SummaryValue = nums.Count > 0 ? (object)nums.Average() : null; break;
                    case SummaryItemType.Custom:
                        var e = new CustomSummaryEventArgs { IsTotalSummary = true, Item = item, SummaryProcess = CustomSummaryProcess.Start };
                        CustomSummaryCalculate?.Invoke(this, e);
                        for (int h = 0; h < rows.Count; h++)
                        {
                            e.SummaryProcess = CustomSummaryProcess.Calculate; e.RowHandle = h; e.FieldValue = values[h];
                            CustomSummaryCalculate?.Invoke(this, e);
                        }
                        e.SummaryProcess = CustomSummaryProcess.Finalize;
                        CustomSummaryCalculate?.Invoke(this, e);
                        item.SummaryValue = e.TotalValue;
                        break;
                }
            }
            UpdateFooter();
        }
        public void UpdateSummary() { UpdateTotalSummary(); }
        internal virtual void UpdateFooter() { }

        // ---- layout files, export ----
        public void SaveLayoutToXml(string xmlFile, object options) { SaveLayoutToXml(xmlFile); }
        public void RestoreLayoutFromXml(string xmlFile, object options) { RestoreLayoutFromXml(xmlFile); }
        public void SaveLayoutToXml(string xmlFile)
        {
            var doc = new System.Xml.XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("Layout"));
            foreach (var c in Columns)
            {
                var el = (System.Xml.XmlElement)root.AppendChild(doc.CreateElement("Column"));
                el.SetAttribute("Name", c.Name ?? c.FieldName);
                el.SetAttribute("VisibleIndex", c.VisibleIndex.ToString());
                el.SetAttribute("Width", c.Width.ToString());
                el.SetAttribute("SortOrder", c.SortOrder.ToString());
            }
            doc.Save(xmlFile);
        }
        public void RestoreLayoutFromXml(string xmlFile)
        {
            var doc = new System.Xml.XmlDocument();
            doc.Load(xmlFile);
            BeginUpdate();
            try
            {
                foreach (System.Xml.XmlElement el in doc.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>())
                {
                    var c = Columns.ColumnByName(el.GetAttribute("Name")) ?? Columns.ColumnByFieldName(el.GetAttribute("Name"));
                    if (c == null) continue;
                    c.VisibleIndex = int.Parse(el.GetAttribute("VisibleIndex"));
                    c.Width = int.Parse(el.GetAttribute("Width"));
                    c.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), el.GetAttribute("SortOrder"));
                }
            }
            finally { EndUpdate(); }
        }

        /// <summary>The visible columns' captions, then each shown row's cells as the view displays them.</summary>
        internal List<string[]> GetTextRows()
        {
            var cols = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            var lines = new List<string[]> { cols.Select(c => c.Caption).ToArray() };
            for (int h = 0; h < rows.Count; h++) lines.Add(cols.Select(c => GetRowCellDisplayText(h, c)).ToArray());
            return lines;
        }
        internal List<string> GetTextLines() { return GetTextRows().Select(r => string.Join("\t", r)).ToList(); }
        public void ExportToXls(string fileName) { XtraPrinting.XlsExport.Write(fileName, GetTextRows()); }

        // ---- hit test ----
        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo { HitPoint = point };
            if (Grid == null) return info;
            var p = Grid.PointToClient(GridControl.PointToScreen(point));
            var hit = Grid.HitTest(p.X, p.Y);
            info.Column = ColumnAt(hit.ColumnIndex);
            if (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader)
            {
                info.RowHandle = hit.RowIndex;
                info.InRow = true;
                info.InRowCell = hit.Type == DataGridViewHitTestType.Cell;
            }
            info.InColumn = hit.Type == DataGridViewHitTestType.ColumnHeader;
            info.InColumnPanel = info.InColumn;
            return info;
        }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }
        public object GetViewInfo() { return new GridViewInfo(this); }

        // ---- INavigatableControl: the embedded navigator's buttons ----
        void INavigatableControl.AddNavigator(INavigatorOwner owner) { }
        void INavigatableControl.RemoveNavigator(INavigatorOwner owner) { }
        int INavigatableControl.Position { get { return IsValidRowHandle(FocusedRowHandle) ? FocusedRowHandle : -1; } }
        int INavigatableControl.RecordCount { get { return rows.Count; } }
        bool INavigatableControl.IsActionEnabled(NavigatorButtonType type)
        {
            int f = FocusedRowHandle;
            switch (type)
            {
                case NavigatorButtonType.First: case NavigatorButtonType.Prev: case NavigatorButtonType.PrevPage: return f > 0;
                case NavigatorButtonType.Last: case NavigatorButtonType.Next: case NavigatorButtonType.NextPage: return IsValidRowHandle(f) && f < rows.Count - 1;
                case NavigatorButtonType.Remove: return IsValidRowHandle(f) && !list.IsReadOnly;
                case NavigatorButtonType.Append: return watched != null && watched.AllowNew;
                default: return true;
            }
        }
        void INavigatableControl.DoAction(NavigatorButtonType type)
        {
            int f = Math.Max(0, FocusedRowHandle), page = Math.Max(1, Grid?.DisplayedRowCount(false) ?? 10);
            switch (type)
            {
                case NavigatorButtonType.First: FocusedRowHandle = 0; break;
                case NavigatorButtonType.Prev: FocusedRowHandle = f - 1; break;
                case NavigatorButtonType.PrevPage: FocusedRowHandle = Math.Max(0, f - page); break;
                case NavigatorButtonType.Next: FocusedRowHandle = f + 1; break;
                case NavigatorButtonType.NextPage: FocusedRowHandle = Math.Min(rows.Count - 1, f + page); break;
                case NavigatorButtonType.Last: FocusedRowHandle = rows.Count - 1; break;
                case NavigatorButtonType.Remove: DeleteRow(FocusedRowHandle); break;
                case NavigatorButtonType.Append: AddNewRow(); break;
                case NavigatorButtonType.Edit: ShowEditor(); break;
                case NavigatorButtonType.EndEdit: CloseEditor(); break;
                case NavigatorButtonType.CancelEdit: HideEditor(); break;
            }
        }
    }
}
