// Stand-in for the DevExpress WinForms library (DevExpress.XtraGrid.Views.Grid and its ViewInfo/Drawing): GridView's
// options (plain properties, the ones the grid can honour are applied), its event arguments and hit information.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class GridOptionsView
    {
        public bool AllowHtmlDrawHeaders { get; set; }
        public GridAnimationType AnimationType { get; set; }
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool AutoUpdateTotalSummary { get; set; } = true;
        public CacheRowValuesMode CacheValuesOnRowUpdating { get; set; }
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool FocusLeaveOnTab { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public bool SummariesIgnoreNullValues { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class GridOptionsHint { public bool ShowCellHints { get; set; } = true; }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }

    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    /// <summary>The table view: ColumnView plus the options that the grid shows (indicator, lines, editable, multi-select...).</summary>
    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) : base(grid) { }
        public Appearances Appearance { get; } = new Appearances();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public Rectangle CustomizationFormBounds { get; set; }
        public int DetailHeight { get; set; } = 350;
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public int FixedLineWidth { get; set; } = 2;

        internal override bool ViewEditable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }
        internal override bool MultiSelectOn { get { return OptionsSelection.MultiSelect; } }
        internal override bool AllowSort { get { return OptionsCustomization.AllowSort; } }
        internal override bool ShowsAutoFilterRow { get { return OptionsView.ShowAutoFilterRow; } }

        internal override void ApplyViewOptions(DataGridView g)
        {
            g.RowHeadersVisible = OptionsView.ShowIndicator;
            g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            g.MultiSelect = OptionsSelection.MultiSelect;
            g.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            g.ReadOnly = !ViewEditable;
            g.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (OptionsView.ColumnAutoWidth) foreach (DataGridViewColumn dc in g.Columns) dc.FillWeight = Math.Max(1, dc.Width);
            g.CellBorderStyle = OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal;
            g.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            if (RowHeight > 0) g.RowTemplate.Height = RowHeight;
            if (ColumnPanelRowHeight > 0) { g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; g.ColumnHeadersHeight = ColumnPanelRowHeight; }
            // Always and Auto both give ScrollBars.Both. DataGridView shows that horizontal bar
            // only when the columns overflow, whereas DevExpress keeps it shown for Always.
            g.ScrollBars = HorzScrollVisibility == ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.Both;
            // MouseUp and Click both give EditOnKeystrokeOrF2, so a click here only selects the
            // cell and the editor opens on typing or F2. In those modes DevExpress opens the
            // editor on the mouse up or click itself.
            g.EditMode = OptionsBehavior.EditorShowMode == EditorShowMode.MouseUp || OptionsBehavior.EditorShowMode == EditorShowMode.Click ? DataGridViewEditMode.EditOnKeystrokeOrF2 : DataGridViewEditMode.EditOnEnter;
            if (Appearance.HeaderPanel.Options.UseFont) g.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            if (Appearance.HeaderPanel.TextOptions.WordWrap == WordWrap.Wrap) g.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            if (Appearance.Row.Options.UseFont) g.DefaultCellStyle.Font = Appearance.Row.Font;
            if (Appearance.SelectedRow.Options.UseBackColor && !Appearance.SelectedRow.BackColor.IsEmpty) g.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, Appearance.SelectedRow.BackColor);
            if (Appearance.FocusedRow.Options.UseBackColor && !Appearance.FocusedRow.BackColor.IsEmpty) g.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, Appearance.FocusedRow.BackColor);
            if (!OptionsSelection.EnableAppearanceFocusedRow) { g.DefaultCellStyle.SelectionBackColor = g.DefaultCellStyle.BackColor.IsEmpty ? SystemColors.Window : g.DefaultCellStyle.BackColor; g.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText; }
            g.AlternatingRowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceOddRow && Appearance.OddRow.Options.UseBackColor ? Color.FromArgb(255, Appearance.OddRow.BackColor) : Color.Empty;
        }

        internal override AppearanceObject RowAppearance(int handle)
        {
            var app = base.RowAppearance(handle);
            if (app.BackColor.IsEmpty && OptionsView.EnableAppearanceEvenRow && handle % 2 == 0 && Appearance.EvenRow.Options.UseBackColor) app.BackColor = Appearance.EvenRow.BackColor;
            if (app.BackColor.IsEmpty && Appearance.Row.Options.UseBackColor) app.BackColor = Appearance.Row.BackColor;
            return app;
        }
    }

    public class RowClickEventArgs : DXMouseEventArgs
    {
        public RowClickEventArgs(DXMouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public GridHitInfo HitInfo { get; internal set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowCellClickEventArgs : DXMouseEventArgs
    {
        public RowCellClickEventArgs(DXMouseEventArgs e, int rowHandle, GridColumn column) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; internal set; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public object CellValue { get; internal set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
        public bool InColumn { get; internal set; }
        public bool InColumnPanel { get; internal set; }
    }

    public class GridGroupRowInfo
    {
        public Rectangle Bounds { get; set; }
        public string GroupText { get; set; }
        public int RowHandle { get; set; }
    }

    public class GridCellInfo
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public object CellValue { get; internal set; }
    }

    public class GridViewInfo
    {
        internal GridViewInfo(ColumnView view) { View = view; }
        public ColumnView View { get; }
        /// <summary>The cell under a hit point; null outside the cells.</summary>
        public GridCellInfo GetGridCellInfo(GridHitInfo hitInfo)
        {
            if (hitInfo == null || !hitInfo.InRowCell) return null;
            return new GridCellInfo { RowHandle = hitInfo.RowHandle, Column = hitInfo.Column, CellValue = View.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column) };
        }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>Group rows are not drawn by this stand-in (rows are shown flat); the painter types exist for the handlers.</summary>
    public class ObjectPainter { public virtual void DrawObject(object info) { } }
    public class GridElementsPainter { public ObjectPainter GroupRow { get; } = new ObjectPainter(); }
    public class GridGroupRowPainter { public GridElementsPainter ElementsPainter { get; } = new GridElementsPainter(); }
}
