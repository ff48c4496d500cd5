// Stand-in for the DevExpress WinForms library (DevExpress.XtraPivotGrid): a cross table of the DataSource's rows,
// row-area fields down, column-area fields across, data-area fields summarised in the cells, shown by a DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.PivotGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPivotGrid.ViewInfo;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotDataArea { None, ColumnArea, RowArea }
    [Flags] public enum PivotGridAllowedAreas { None = 0, RowArea = 1, ColumnArea = 2, FilterArea = 4, DataArea = 8, All = 15 }
    public enum PivotGridValueType { Value, Total, GrandTotal, CustomTotal }
    public enum PivotSortMode { Default, Value, DisplayText, Custom, Key, ID, None }
    public enum PivotTotalsVisibility { AutomaticTotals, CustomTotals, None }
    public enum AllowHideFieldsType { Always, Never, WhenFieldListVisible }
    public enum PivotShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowOnlyInEditor }

    public class PivotGridFieldOptions
    {
        public DefaultBoolean AllowDrag { get; set; }
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowFilter { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean AllowSortBySummary { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCustomTotals { get; set; } = true;
        public bool ShowGrandTotal { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowTotals { get; set; } = true;
    }

    public class PivotGridFieldToolTips { public string ValueText { get; set; } }
    public class PivotGridFieldSortBySummaryInfo { public string FieldName { get; set; } }
    public class PivotGridCustomTotal { public PivotGridCustomTotal() { } public PivotSummaryType SummaryType { get; set; } }
    public class PivotGridCustomTotalCollection : List<PivotGridCustomTotal> { public void AddRange(PivotGridCustomTotal[] totals) { base.AddRange(totals); } }

    public class PivotGridField
    {
        public PivotGridField() { }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string UnboundFieldName { get; set; }
        public string Caption { get; set; }
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; }
        public PivotGridAllowedAreas AllowedAreas { get; set; } = PivotGridAllowedAreas.All;
        public PivotTotalsVisibility TotalsVisibility { get; set; }
        public int Width { get; set; } = 100;
        public int MinWidth { get; set; } = 20;
        public PivotSortMode SortMode { get; set; }
        public Data.ColumnSortOrder SortOrder { get; set; } = Data.ColumnSortOrder.Ascending;
        public PivotSummaryType SummaryType { get; set; } = PivotSummaryType.Sum;
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo TotalCellFormat { get; } = new FormatInfo();
        public FormatInfo GrandTotalCellFormat { get; } = new FormatInfo();
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public bool ExpandedInFieldsGroup { get; set; } = true;
        public PivotGridFieldSortBySummaryInfo SortBySummaryInfo { get; } = new PivotGridFieldSortBySummaryInfo();
        public PivotGridCustomTotalCollection CustomTotals { get; } = new PivotGridCustomTotalCollection();
        public Data.UnboundColumnType UnboundType { get; set; }
        public PivotGridFieldToolTips ToolTips { get; } = new PivotGridFieldToolTips();
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        /// <summary>
        /// EmptyCellText is never read, so an empty cell shows blank here; DevExpress shows this
        /// text in cells that have no data.
        /// </summary>
        public string EmptyCellText { get; set; } = "";
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public override string ToString() { return Caption ?? FieldName; }
    }

    public class PivotGridFieldCollection : List<PivotGridField>
    {
        public void AddRange(PivotGridField[] fields) { base.AddRange(fields); }
        public PivotGridField this[string fieldName] { get { return Find(f => f.FieldName == fieldName || f.Name == fieldName); } }
    }

    /// <summary>The list rows behind one cell.</summary>
    public class PivotDrillDownDataSource : IEnumerable
    {
        readonly List<object> rows;
        internal PivotDrillDownDataSource(List<object> rows) { this.rows = rows; }
        public int RowCount { get { return rows.Count; } }
        public PivotDrillDownDataRow this[int index] { get { return new PivotDrillDownDataRow(rows[index]); } }
        public object GetValue(int rowIndex, string fieldName) { return DataSourceHelper.GetValue(rows[rowIndex], fieldName); }
        public object GetValue(int rowIndex, PivotGridField field) { return GetValue(rowIndex, field.FieldName); }
        public IEnumerator GetEnumerator() { return rows.Select(r => new PivotDrillDownDataRow(r)).GetEnumerator(); }
    }

    public class PivotDrillDownDataRow
    {
        internal PivotDrillDownDataRow(object row) { Row = row; }
        public object Row { get; }
        public object this[string fieldName] { get { return DataSourceHelper.GetValue(Row, fieldName); } }
        public object this[PivotGridField field] { get { return DataSourceHelper.GetValue(Row, field.FieldName); } }
    }

    /// <summary>What a cell event tells: its place, its row/column field values, its data field and text.</summary>
    public class PivotCellEventArgs : EventArgs
    {
        internal PivotGridControl Pivot;
        internal List<object> Rows;
        public int RowIndex { get; internal set; }
        public int ColumnIndex { get; internal set; }
        public PivotGridField DataField { get; internal set; }
        public PivotGridField RowField { get; internal set; }
        public PivotGridField ColumnField { get; internal set; }
        public PivotGridValueType ColumnValueType { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
        public object GetFieldValue(PivotGridField field, int index) { return Pivot.FieldValueAt(field, index); }
        public PivotGridField[] GetRowFields() { return Pivot.RowFields.ToArray(); }
        public PivotDrillDownDataSource CreateDrillDownDataSource() { return new PivotDrillDownDataSource(Rows ?? new List<object>()); }
    }
    public delegate void PivotCellEventHandler(object sender, PivotCellEventArgs e);

    public class PivotCellDisplayTextEventArgs : PivotCellEventArgs { }
    public delegate void PivotCellDisplayTextEventHandler(object sender, PivotCellDisplayTextEventArgs e);

    public class PivotCustomDrawCellEventArgs : PivotCellEventArgs
    {
        public AppearanceObject Appearance { get; internal set; }
        public bool Handled { get; set; }
    }
    public delegate void PivotCustomDrawCellEventHandler(object sender, PivotCustomDrawCellEventArgs e);

    public class PivotFieldDisplayTextEventArgs : EventArgs
    {
        public PivotGridField Field { get; internal set; }
        public object Value { get; internal set; }
        public PivotGridValueType ValueType { get; internal set; }
        public string DisplayText { get; set; }
    }
    public delegate void PivotFieldDisplayTextEventHandler(object sender, PivotFieldDisplayTextEventArgs e);

    public class PivotGridCustomFieldSortEventArgs : EventArgs
    {
        public PivotGridField Field { get; internal set; }
        public object Value1 { get; internal set; }
        public object Value2 { get; internal set; }
        public int ListSourceRowIndex1 { get; internal set; }
        public int ListSourceRowIndex2 { get; internal set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void PivotGridCustomFieldSortEventHandler(object sender, PivotGridCustomFieldSortEventArgs e);

    /// <summary>A row header cell: the field and value it shows, and the values of the fields above it.</summary>
    public class PivotFieldValueEventArgs : EventArgs
    {
        internal object[] Key;
        internal List<PivotGridField> Fields;
        public PivotGridField Field { get; internal set; }
        public object Value { get; internal set; }
        public PivotFieldsAreaCellViewInfoBase FieldCellViewInfo { get; internal set; }
        public PivotGridField[] GetHigherLevelFields() { int i = Fields.IndexOf(Field); return Fields.Take(Math.Max(0, i)).ToArray(); }
        public object GetHigherLevelFieldValue(PivotGridField field) { int i = Fields.IndexOf(field); return i >= 0 && i < Key.Length ? Key[i] : null; }
    }

    public class PivotGridHitInfo
    {
        public PivotCellEventArgs CellInfo { get; internal set; }
        public PivotFieldValueEventArgs ValueInfo { get; internal set; }
    }

    public class PivotGridOptionsView
    {
        public bool ShowColumnGrandTotals { get; set; } = true;
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowRowGrandTotals { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;
        public bool ShowTotalsForSingleValues { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDataHeaders { get; set; } = true;
        public bool ShowFilterHeaders { get; set; } = true;
        public bool ShowRowHeaders { get; set; } = true;
        public bool ShowFilterSeparatorBar { get; set; } = true;
        public bool ShowCustomTotalsForSingleValues { get; set; }
        public PivotShowButtonModeEnum ShowButtonMode { get; set; }
        public bool GroupFieldsInCustomizationWindow { get; set; } = true;
    }
    public class PivotGridOptionsCustomization
    {
        public bool AllowDrag { get; set; } = true;
        public bool AllowEdit { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public AllowHideFieldsType AllowHideFields { get; set; }
        public bool AllowPrefilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowSortBySummary { get; set; } = true;
    }
    public class PivotGridOptionsSelection { public bool CellSelection { get; set; } = true; public bool EnableAppearanceFocusedCell { get; set; } public bool MultiSelect { get; set; } = true; }
    public class PivotGridOptionsMenu { public bool EnableFieldValueMenu { get; set; } = true; public bool EnableHeaderAreaMenu { get; set; } = true; public bool EnableHeaderMenu { get; set; } = true; }
    public class PivotGridOptionsDataField { public PivotDataArea Area { get; set; } public int AreaIndex { get; set; } = -1; }
    public class PivotGridOptionsBehavior { public bool ApplyBestFitOnFieldDragging { get; set; } public bool CopyToClipboardWithFieldValues { get; set; } }
    public class PivotGridOptionsData { public bool AllowCrossGroupVariation { get; set; } = true; public bool CaseSensitive { get; set; } = true; }
    public class Prefilter { public bool Enabled { get; set; } = true; }

    public class PivotGridControl : Control, ISupportInitialize
    {
        readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.CellSelect, BackgroundColor = SystemColors.Window,
        };
        object dataSource;
        int updates;
        List<object> list = new List<object>();
        internal List<PivotGridField> RowFields = new List<PivotGridField>(), ColumnFields = new List<PivotGridField>(), DataFields = new List<PivotGridField>();
        List<object[]> rowKeys = new List<object[]>(), columnKeys = new List<object[]>();
        Dictionary<string, List<object>> cells = new Dictionary<string, List<object>>();

        public PivotGridControl()
        {
            Controls.Add(grid);
            grid.CellFormatting += OnCellFormatting;
            grid.CellClick += (s, e) => { var c = CellArgs<PivotCellEventArgs>(e.RowIndex, e.ColumnIndex); if (c != null) CellClick?.Invoke(this, c); };
            grid.CellDoubleClick += (s, e) => { var c = CellArgs<PivotCellEventArgs>(e.RowIndex, e.ColumnIndex); if (c != null) CellDoubleClick?.Invoke(this, c); };
            grid.MouseMove += (s, e) => OnMouseMove(e);
            grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            grid.MouseClick += (s, e) => OnMouseClick(e);
            grid.MouseUp += (s, e) => OnMouseUp(e);
            Size = new Size(400, 300);
        }

        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection();
        public Appearances Appearance { get; } = new Appearances();
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public PivotGridOptionsCustomization OptionsCustomization { get; } = new PivotGridOptionsCustomization();
        public PivotGridOptionsSelection OptionsSelection { get; } = new PivotGridOptionsSelection();
        public PivotGridOptionsMenu OptionsMenu { get; } = new PivotGridOptionsMenu();
        public PivotGridOptionsDataField OptionsDataField { get; } = new PivotGridOptionsDataField();
        public PivotGridOptionsBehavior OptionsBehavior { get; } = new PivotGridOptionsBehavior();
        public PivotGridOptionsData OptionsData { get; } = new PivotGridOptionsData();
        public Prefilter Prefilter { get; } = new Prefilter();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ToolTipController ToolTipController { get; set; }
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public event PivotCustomDrawCellEventHandler CustomDrawCell;
        public event PivotCellDisplayTextEventHandler CustomCellDisplayText;
        public event PivotFieldDisplayTextEventHandler FieldValueDisplayText;
        public event PivotGridCustomFieldSortEventHandler CustomFieldSort;
        public event PivotCellEventHandler CellClick;
        public event PivotCellEventHandler CellDoubleClick;

        public object DataSource { get { return dataSource; } set { dataSource = value; RefreshData(); } }
        public void BeginInit() { updates++; }
        public void EndInit() { if (--updates <= 0) { updates = 0; RefreshData(); } }
        /// <summary>
        /// The body is empty, so rows stay as they are; in DevExpress this collapses every row
        /// field value so that only the outer level shows.
        /// </summary>
        public void CollapseAllRows() { }
        public void ExportToXls(string fileName) { XtraPrinting.XlsExport.Write(fileName, TextRows()); }
        /// <summary>
        /// The options are ignored and the file is written exactly as ExportToXls(fileName) writes
        /// it.
        /// </summary>
        public void ExportToXls(string fileName, XtraPrinting.XlsExportOptions options) { ExportToXls(fileName); }

        /// <summary>The table as shown: the header texts, then each row's cells.</summary>
        IEnumerable<IEnumerable<string>> TextRows()
        {
            yield return grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText);
            foreach (DataGridViewRow r in grid.Rows) yield return r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue?.ToString());
        }

        static string KeyText(object[] key) { return string.Join("\u0001", key.Select(k => k?.ToString() ?? "\u0002")); }

        /// <summary>Groups the DataSource's rows by the row and column fields and fills the table.</summary>
        public void RefreshData()
        {
            if (updates > 0) return;
            list = DataSourceHelper.GetList(dataSource).Cast<object>().ToList();
            RowFields = Fields.Where(f => f.Visible && f.Area == PivotArea.RowArea).OrderBy(f => f.AreaIndex).ToList();
            ColumnFields = Fields.Where(f => f.Visible && f.Area == PivotArea.ColumnArea).OrderBy(f => f.AreaIndex).ToList();
            DataFields = Fields.Where(f => f.Visible && f.Area == PivotArea.DataArea).OrderBy(f => f.AreaIndex).ToList();
            var rowIdx = Enumerable.Range(0, list.Count).ToList();
            rowKeys = DistinctKeys(RowFields, rowIdx);
            columnKeys = DistinctKeys(ColumnFields, rowIdx);
            cells = new Dictionary<string, List<object>>();
            foreach (var row in list)
            {
                var k = KeyText(RowFields.Select(f => Value(row, f)).ToArray()) + "\u0003" + KeyText(ColumnFields.Select(f => Value(row, f)).ToArray());
                if (!cells.TryGetValue(k, out var l)) cells[k] = l = new List<object>();
                l.Add(row);
            }
            grid.SuspendLayout();
            grid.Columns.Clear();
            foreach (var f in RowFields) grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = f.ToString(), Width = f.Width, Frozen = true });
            var dataFields = DataFields.Count > 0 ? DataFields : new List<PivotGridField> { null };
            // No total or grand total rows or columns are added, whatever OptionsView and
            // TotalsVisibility say, whereas DevExpress adds them by default. Data fields always
            // sit side by side under each column key, because OptionsDataField.Area is ignored.
            foreach (var ck in columnKeys)
                foreach (var df in dataFields)
                {
                    // All column field values go into one header text joined by " / ", for example
                    // "2023 / North", whereas DevExpress shows one header row per column field.
                    var head = string.Join(" / ", ColumnFields.Select((f, i) => ValueText(f, ck[i])));
                    if (DataFields.Count > 1 || head.Length == 0) head = (head.Length > 0 ? head + " / " : "") + (df?.ToString() ?? "");
                    grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = head, Width = df?.Width ?? 100, SortMode = DataGridViewColumnSortMode.NotSortable });
                }
            if (grid.Columns.Count > 0)
                foreach (var rk in rowKeys)
                {
                    var values = new List<object>();
                    // Each row repeats the values of every row field, while DevExpress merges a
                    // repeated outer value into one cell that spans its inner rows.
                    values.AddRange(RowFields.Select((f, i) => ValueText(f, rk[i])));
                    for (int c = 0; c < columnKeys.Count; c++)
                        foreach (var df in dataFields) values.Add(CellValue(rowKeys.IndexOf(rk), c, df));
                    grid.Rows.Add(values.ToArray());
                }
            grid.ResumeLayout();
        }

        static object Value(object row, PivotGridField f) { return DataSourceHelper.GetValue(row, f.FieldName ?? f.UnboundFieldName); }

        string ValueText(PivotGridField f, object value)
        {
            var text = f.ValueFormat.Format(value);
            if (FieldValueDisplayText != null)
            {
                var e = new PivotFieldDisplayTextEventArgs { Field = f, Value = value, DisplayText = text, ValueType = PivotGridValueType.Value };
                FieldValueDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        List<object[]> DistinctKeys(List<PivotGridField> fields, List<int> rowIdx)
        {
            var seen = new Dictionary<string, Tuple<object[], int>>();
            foreach (var i in rowIdx)
            {
                var key = fields.Select(f => Value(list[i], f)).ToArray();
                var text = KeyText(key);
                if (!seen.ContainsKey(text)) seen[text] = Tuple.Create(key, i);
            }
            var keys = seen.Values.ToList();
            keys.Sort((a, b) =>
            {
                for (int k = 0; k < fields.Count; k++)
                {
                    var f = fields[k];
                    int r;
                    var e = new PivotGridCustomFieldSortEventArgs { Field = f, Value1 = a.Item1[k], Value2 = b.Item1[k], ListSourceRowIndex1 = a.Item2, ListSourceRowIndex2 = b.Item2 };
                    if (f.SortMode == PivotSortMode.Custom) CustomFieldSort?.Invoke(this, e);
                    if (e.Handled) r = e.Result;
                    else if (f.SortMode == PivotSortMode.None) r = 0;
                    else if (f.SortMode == PivotSortMode.DisplayText) r = string.Compare(ValueText(f, a.Item1[k]), ValueText(f, b.Item1[k]), StringComparison.CurrentCulture);
                    else r = Comparer.Default.Compare(a.Item1[k] is IComparable ? a.Item1[k] : a.Item1[k]?.ToString(), b.Item1[k] is IComparable ? b.Item1[k] : b.Item1[k]?.ToString());
                    if (f.SortOrder == Data.ColumnSortOrder.Descending) r = -r;
                    if (r != 0) return r;
                }
                return a.Item2.CompareTo(b.Item2);
            });
            return keys.Select(k => k.Item1).ToList();
        }

        List<object> CellRows(int rowIndex, int columnIndex)
        {
            if (rowIndex < 0 || rowIndex >= rowKeys.Count || columnIndex < 0 || columnIndex >= columnKeys.Count) return new List<object>();
            return cells.TryGetValue(KeyText(rowKeys[rowIndex]) + "\u0003" + KeyText(columnKeys[columnIndex]), out var l) ? l : new List<object>();
        }

        internal object CellValue(int rowIndex, int columnIndex, PivotGridField df)
        {
            var rows = CellRows(rowIndex, columnIndex);
            if (df == null) return rows.Count;
            var values = rows.Select(r => Value(r, df)).Where(v => v != null).ToList();
            var nums = values.Where(v => v is IConvertible && !(v is string)).Select(v => Convert.ToDecimal(v)).ToList();
            switch (df.SummaryType)
            {
                case PivotSummaryType.Count: return values.Count;
                case PivotSummaryType.Min: return nums.Count > 0 ? (object)nums.Min() : null;
                case PivotSummaryType.Max: return nums.Count > 0 ? (object)nums.Max() : null;
                case PivotSummaryType.Average: return nums.Count > 0 ? (object)nums.Average() : null;
                // A Custom summary simply takes the first non-null value here; DevExpress raises a
                // CustomSummary event to compute it.
                case PivotSummaryType.Custom: return values.FirstOrDefault();
                // Sum and any summary type not matched above are computed as a sum here, whereas
                // DevExpress computes each summary type as named.
                default: return rows.Count == 0 ? null : (object)nums.Sum();
            }
        }

        internal object FieldValue(PivotGridField field, int rowIndex, int columnIndex)
        {
            int r = RowFields.IndexOf(field), c = ColumnFields.IndexOf(field);
            if (r >= 0 && rowIndex >= 0 && rowIndex < rowKeys.Count) return rowKeys[rowIndex][r];
            if (c >= 0 && columnIndex >= 0 && columnIndex < columnKeys.Count) return columnKeys[columnIndex][c];
            return null;
        }

        internal object FieldValueAt(PivotGridField field, int index)
        {
            int r = RowFields.IndexOf(field), c = ColumnFields.IndexOf(field);
            if (r >= 0) return index >= 0 && index < rowKeys.Count ? rowKeys[index][r] : null;
            if (c >= 0) return index >= 0 && index < columnKeys.Count ? columnKeys[index][c] : null;
            return null;
        }

        T CellArgs<T>(int gridRow, int gridColumn) where T : PivotCellEventArgs, new()
        {
            int dataCount = Math.Max(1, DataFields.Count);
            int c = gridColumn - RowFields.Count;
            if (gridRow < 0 || c < 0) return null;
            int columnIndex = c / dataCount;
            var df = DataFields.Count > 0 ? DataFields[c % dataCount] : null;
            return new T
            {
                Pivot = this, RowIndex = gridRow, ColumnIndex = columnIndex, DataField = df,
                RowField = RowFields.LastOrDefault(), ColumnField = ColumnFields.LastOrDefault(),
                Value = CellValue(gridRow, columnIndex, df), Rows = CellRows(gridRow, columnIndex),
                DisplayText = grid[gridColumn, gridRow].Value is object v ? (df?.CellFormat.Format(v) ?? v.ToString()) : "",
            };
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < RowFields.Count) return;
            if (CustomCellDisplayText != null)
            {
                var args = CellArgs<PivotCellDisplayTextEventArgs>(e.RowIndex, e.ColumnIndex);
                CustomCellDisplayText(this, args);
                e.Value = args.DisplayText;
                e.FormattingApplied = true;
            }
            else if (e.Value != null)
            {
                var df = CellArgs<PivotCellEventArgs>(e.RowIndex, e.ColumnIndex)?.DataField;
                if (df != null) { e.Value = df.CellFormat.Format(e.Value); e.FormattingApplied = true; }
            }
            if (CustomDrawCell != null)
            {
                var args = CellArgs<PivotCustomDrawCellEventArgs>(e.RowIndex, e.ColumnIndex);
                args.Appearance = new AppearanceObject();
                args.DisplayText = e.Value?.ToString();
                CustomDrawCell(this, args);
                if (!args.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = Color.FromArgb(255, args.Appearance.BackColor);
                if (!args.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = args.Appearance.ForeColor;
                if (args.DisplayText != e.Value?.ToString()) { e.Value = args.DisplayText; e.FormattingApplied = true; }
            }
        }

        public PivotGridHitInfo CalcHitInfo(Point point)
        {
            var info = new PivotGridHitInfo();
            var p = grid.PointToClient(PointToScreen(point));
            var hit = grid.HitTest(p.X, p.Y);
            // A hit on a column header gives an empty info here, with neither ValueInfo nor
            // CellInfo set; DevExpress reports column field values as value hits.
            if (hit.Type != DataGridViewHitTestType.Cell) return info;
            if (hit.ColumnIndex < RowFields.Count)
            {
                var field = RowFields[hit.ColumnIndex];
                var key = rowKeys[hit.RowIndex];
                info.ValueInfo = new PivotFieldValueEventArgs
                {
                    Key = key, Fields = RowFields, Field = field, Value = key[hit.ColumnIndex],
                    FieldCellViewInfo = new PivotFieldsAreaCellViewInfoBase { RowField = field, Value = key[hit.ColumnIndex] },
                };
            }
            else info.CellInfo = CellArgs<PivotCellEventArgs>(hit.RowIndex, hit.ColumnIndex);
            return info;
        }
    }
}

namespace DevExpress.XtraPivotGrid.ViewInfo
{
    public class PivotFieldsAreaCellViewInfoBase
    {
        public PivotGridField RowField { get; internal set; }
        public PivotGridField ColumnField { get; internal set; }
        public PivotGridField Field { get { return RowField ?? ColumnField; } }
        public object Value { get; internal set; }
    }
}
