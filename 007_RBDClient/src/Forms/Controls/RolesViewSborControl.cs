/*
 * A WinForms control for editing system roles: the upper grid lists roles sorted by name, and the
 * lower tab area holds the role name and two permission grids. The incoming permission rows are
 * split by ObjectType value, 100 and below into the first grid and above 100 into the planning
 * grid. AccessPermissions reads both grids back as one SecureAccessPermissions, and its setter
 * writes a permission map into the same row objects. Check-cell edits in either grid pass through
 * one handler that rewrites the row's flag set so dependent rights stay consistent, and
 * SwitchToMode decides whether those cells can be edited.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using TORNETOR.Client.Common;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Common;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Вид ролей системы
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.OT600_RolesMenu, AvailablePermissions = Permissions.View | Permissions.Create | Permissions.Update | Permissions.Delete)]
    public class RolesViewSborControl : UserControlSbor, IRolesViewSbor
    {
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn NameColumn;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.TextEdit tb_rolename;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gridControlPermissions;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPermissions;
        private DevExpress.XtraGrid.Columns.GridColumn ObjectNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ViewColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_view;
        private DevExpress.XtraGrid.Columns.GridColumn UpdateExceptCodeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_updateexceptcode;
        private DevExpress.XtraGrid.Columns.GridColumn UpdateColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_update;
        private DevExpress.XtraGrid.Columns.GridColumn CreateColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_create;
        private DevExpress.XtraGrid.Columns.GridColumn DeleteColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_delete;
        private CardButtonsControl cardButtonsControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraGrid.GridControl gridControlPlanning;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPlanning;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        /// <summary>
        /// Designer container; it is disposed in Dispose before the base control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RolesViewSborControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the tab control, button bar and role grid
            // fields are null until then.
            SetupControls(xtraTabControl1, cardButtonsControl1, gridControl1);
            // Only the first permission grid hides editors for disabled rights; the planning grid
            // shares the change handler but not this one.
            gridViewPermissions.CustomRowCellEdit += gridView3_CustomRowCellEdit;
            gridViewPermissions.CellValueChanging += gridViewPermissions_CellValueChanging;
            gridViewPlanning.CellValueChanging += gridViewPermissions_CellValueChanging;
        }

        /// <summary>
        /// Write-only switch for the AllowEdit flag of every check column. Each column is looked up
        /// by field name and skipped if that view lacks it, which is why the planning grid only
        /// sets its single View column.
        /// </summary>
        private bool rolesGridEnaled
        {
            set
            {
                if (gridViewPermissions.Columns["View"] != null) 
                    gridViewPermissions.Columns["View"].OptionsColumn.AllowEdit = value;
                if (gridViewPermissions.Columns["UpdateExceptCode"] != null) 
                    gridViewPermissions.Columns["UpdateExceptCode"].OptionsColumn.AllowEdit = value;
                if (gridViewPermissions.Columns["Update"] != null) 
                    gridViewPermissions.Columns["Update"].OptionsColumn.AllowEdit = value;
                if (gridViewPermissions.Columns["Create"] != null) 
                    gridViewPermissions.Columns["Create"].OptionsColumn.AllowEdit = value;
                if (gridViewPermissions.Columns["Delete"] != null) 
                    gridViewPermissions.Columns["Delete"].OptionsColumn.AllowEdit = value;
                if (gridViewPlanning.Columns["View"] != null)
                    gridViewPlanning.Columns["View"].OptionsColumn.AllowEdit = value;
            }
        }

        public override void SwitchToMode(ControlMode mode)
        {
            base.SwitchToMode(mode);
            // The two permission grids are named here apart from the rest of the tabs; their check
            // columns get their edit state from rolesGridEnaled on the next line.
            xtraTabControl1.DisableControls(IsViewMode, "gridControlPermissions", "gridControlPlanning");
            rolesGridEnaled = IsNewMode || IsEditMode;
            if (IsNewMode || IsEditMode) tb_rolename.Focus();
        }

        /// <summary>
        /// Shared by both permission views, so the view comes from sender. e.Value is cast straight
        /// to bool. Checking a right adds its prerequisites: a row holding only View that gets
        /// Delete checked becomes Delete | Update | View, with UpdateExceptCode cleared. Checking
        /// UpdateExceptCode replaces the whole set with UpdateExceptCode | View, and unchecking
        /// View sets None.
        /// </summary>
        private void gridViewPermissions_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var gridView = sender as GridView;
            if (gridView == null) return;

            var p = gridView.GetRow(e.RowHandle) as ObjectPermissionsEntity;
            if (p != null)
            {
                if (e.Column.FieldName == "View")
                    p.ObjectPermissions = ((bool) e.Value) ? Permissions.View : Permissions.None;
                if (e.Column.FieldName == "UpdateExceptCode")
                    if ((bool)e.Value)
                        p.ObjectPermissions = Permissions.UpdateExceptCode | Permissions.View;
                    else 
                    {
                        p.UpdateExceptCode = false;
                        p.Create = false;
                        p.Delete = false;
                    }
                if (e.Column.FieldName == "Update")
                    if ((bool)e.Value)
                        {
                            p.ObjectPermissions |= Permissions.Update | Permissions.View;
                            p.UpdateExceptCode = false;
                        } 
                    else 
                    {
                        p.Update = false;
                        p.Create = false;
                        p.Delete = false;
                    }
                if (e.Column.FieldName == "Create")
                    if ((bool) e.Value)
                        {
                            p.ObjectPermissions |= Permissions.Create | Permissions.Update | Permissions.View;
                            p.UpdateExceptCode = false;
                        }
                    else
                        p.Create = false;
                if (e.Column.FieldName == "Delete")
                    if ((bool) e.Value) 
                        {
                            p.ObjectPermissions |= Permissions.Delete | Permissions.Update | Permissions.View;
                            p.UpdateExceptCode = false;
                        }
                    else
                        p.Delete = false;
                // Redraws the row so the other check cells show the flags changed above, not just
                // the edited one.
                gridView.RefreshData();
            }
        }

        /// <summary>
        /// For each cell of the first permission grid, swaps in the empty editor when the row's
        /// matching Enable flag is false. For example, a row with EnableDelete false shows no
        /// checkbox in the Delete column. Rows that are not ObjectPermissionsEntity keep the
        /// default editor.
        /// </summary>
        private void gridView3_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var p = gridViewPermissions.GetRow(e.RowHandle) as ObjectPermissionsEntity;
            if (p != null)
                if ((e.Column.FieldName == "View" && !p.EnableView) ||
                   (e.Column.FieldName == "UpdateExceptCode" && !p.EnableUpdateExceptCode) ||
                   (e.Column.FieldName == "Update" && !p.EnableUpdate) ||
                   (e.Column.FieldName == "Create" && !p.EnableCreate) ||
                   (e.Column.FieldName == "Delete" && !p.EnableDelete)) e.RepositoryItem = RepositoryItems.Empty;
        }

        public string RoleName
        {
            // Surrounding spaces are trimmed on read but not on write.
            get { return tb_rolename.Text.Trim(); }
            set { tb_rolename.Text = value; }
        }

        /// <summary>
        /// Права доступа
        /// </summary>
        public IEnumerable<ObjectPermissionsEntity> ObjectPermissionsList
        {
            set
            {
                // The same sequence is enumerated twice, once per grid. An object type of exactly
                // 100 lands in the first grid, and 101 in the planning grid.
                gridControlPermissions.DataSource = new RbdBinding<ObjectPermissionsEntity>(value.Where(x => (int)x.ObjectType <= 100));
                gridControlPlanning.DataSource = new RbdBinding<ObjectPermissionsEntity>(value.Where(x => (int)x.ObjectType > 100));
            }
        }

        private IEnumerable<ObjectPermissionsEntity> SborPermissions
        {
            get
            {
                // Requires ObjectPermissionsList to have been set, since the grid data source is
                // cast back to the binding list created there.
                return ((RbdBinding<ObjectPermissionsEntity>)gridControlPermissions.DataSource).ToList();
            }
        }
        private IEnumerable<ObjectPermissionsEntity> PlanningPermissions
        {
            get
            {
                return ((RbdBinding<ObjectPermissionsEntity>)gridControlPlanning.DataSource).ToList();
            }
        }
        private List<ObjectPermissionsEntity> AllPermissions
        {
            get
            {
                // Rows from the first grid come first, followed by planning rows.
                var result = new List<ObjectPermissionsEntity>(SborPermissions);
                result.AddRange(PlanningPermissions);
                return result;
            }
        }
        public SecureAccessPermissions AccessPermissions
        {
            get
            {
                var obj = new SecureAccessPermissions();
                // Every row is added, including rows whose permissions are None.
                AllPermissions.ForEach(x => obj.add(x.ObjectType, x.ObjectPermissions));
                return obj;
            }

            set
            {
                // GetPermissionsEntity returns a new detached entity for an object type found in
                // neither grid, so a map entry for such a type changes nothing on screen.
                foreach (var permission in value.PermissionMap)
                    GetPermissionsEntity(permission.ObjectType).ObjectPermissions = permission.Permissions;
                gridViewPermissions.RefreshData();
                gridViewPlanning.RefreshData();
            }
        }
        private ObjectPermissionsEntity GetPermissionsEntity(SecureObjectType objectType)
        {
            // Returns the first row with a matching type, searching the first grid before the
            // planning grid.
            return AllPermissions.FirstOrDefault(x => x.ObjectType == objectType) ?? new ObjectPermissionsEntity();
        }

        /// <summary>
        /// Роль
        /// </summary>
        public Roles SelectedRow
        {
            // Returns Roles.NullObject rather than null when nothing is selected or the selection
            // is not a Roles.
            get { return SelectedObject as Roles ?? Roles.NullObject; }
        }

        /// <summary>
        /// Обновить строку грида
        /// </summary>
        public void UpdateRowGrid(Roles row)
        {
            // Leaves create or edit mode first, so the grids are locked again before the row is
            // added or refreshed in the role list.
            if (!IsViewMode) SwitchToMode(ControlMode.View);
            GridController.AddOrUpdateRow(row);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a horizontal split with the role grid on top, and below it the button
        /// bar docked at the top over three tabs holding the name, the first permission grid and
        /// the planning grid. Each check column is bound to a row field named View,
        /// UpdateExceptCode, Update, Create or Delete, and the handlers above match those names.
        /// </summary>
        private void InitializeComponent()
        {
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            NameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            tb_rolename = new DevExpress.XtraEditors.TextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            gridControlPermissions = new DevExpress.XtraGrid.GridControl();
            gridViewPermissions = new DevExpress.XtraGrid.Views.Grid.GridView();
            ObjectNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ViewColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            cb_view = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            UpdateExceptCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            cb_updateexceptcode = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            UpdateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            cb_update = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            CreateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            cb_create = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            DeleteColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            cb_delete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            gridControlPlanning = new DevExpress.XtraGrid.GridControl();
            gridViewPlanning = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            cardButtonsControl1 = new CardButtonsControl();
            gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView2).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tb_rolename.Properties).BeginInit();
            xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlPermissions).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewPermissions).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cb_view).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cb_updateexceptcode).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cb_update).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cb_create).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cb_delete).BeginInit();
            xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlPlanning).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewPlanning).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView3).BeginInit();
            SuspendLayout();
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            // 
            // gridControl1
            // 
            gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridControl1.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            gridControl1.Location = new System.Drawing.Point(0, 0);
            gridControl1.MainView = gridView2;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(590, 265);
            gridControl1.TabIndex = 0;
            gridControl1.UseEmbeddedNavigator = true;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridView2,
                gridView1});
            // 
            // gridView2
            // 
            gridView2.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            gridView2.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            gridView2.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            gridView2.Appearance.EvenRow.Options.UseBackColor = true;
            gridView2.Appearance.EvenRow.Options.UseBorderColor = true;
            gridView2.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            gridView2.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            gridView2.Appearance.OddRow.Options.UseBackColor = true;
            gridView2.Appearance.OddRow.Options.UseBorderColor = true;
            gridView2.Appearance.OddRow.Options.UseImage = true;
            gridView2.Appearance.Row.Options.UseBackColor = true;
            gridView2.Appearance.Row.Options.UseBorderColor = true;
            gridView2.Appearance.Row.Options.UseImage = true;
            gridView2.Appearance.Row.Options.UseTextOptions = true;
            gridView2.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            gridView2.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            gridView2.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            gridView2.Appearance.RowSeparator.Options.UseBackColor = true;
            gridView2.Appearance.RowSeparator.Options.UseBorderColor = true;
            gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                NameColumn});
            gridView2.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            gridView2.DetailHeight = 390;
            gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView2.GridControl = gridControl1;
            gridView2.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            gridView2.Name = "gridView2";
            gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView2.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            gridView2.OptionsBehavior.Editable = false;
            gridView2.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            gridView2.OptionsMenu.EnableFooterMenu = false;
            gridView2.OptionsNavigation.AutoFocusNewRow = true;
            gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView2.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            gridView2.OptionsView.EnableAppearanceEvenRow = true;
            gridView2.OptionsView.EnableAppearanceOddRow = true;
            gridView2.OptionsView.ShowFooter = true;
            gridView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(NameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // NameColumn
            // 
            NameColumn.Caption = "Название роли";
            NameColumn.FieldName = "Name";
            NameColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            NameColumn.Name = "NameColumn";
            NameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            NameColumn.Visible = true;
            NameColumn.VisibleIndex = 0;
            NameColumn.Width = 126;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(gridControl1);
            splitContainer1.Panel2.Controls.Add(xtraTabControl1);
            splitContainer1.Panel2.Controls.Add(cardButtonsControl1);
            splitContainer1.Size = new System.Drawing.Size(590, 507);
            splitContainer1.SplitterDistance = 265;
            splitContainer1.TabIndex = 1;
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabControl1.Location = new System.Drawing.Point(0, 29);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.Size = new System.Drawing.Size(590, 209);
            xtraTabControl1.TabIndex = 5;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                xtraTabPage1,
                xtraTabPage2,
                xtraTabPage3});
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Controls.Add(tb_rolename);
            xtraTabPage1.Controls.Add(labelControl3);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new System.Drawing.Size(581, 178);
            xtraTabPage1.Tag = 0;
            xtraTabPage1.Text = "Роль";
            // 
            // tb_rolename
            // 
            tb_rolename.Location = new System.Drawing.Point(107, 14);
            tb_rolename.Name = "tb_rolename";
            tb_rolename.Size = new System.Drawing.Size(156, 20);
            tb_rolename.TabIndex = 8;
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            labelControl3.Appearance.Options.UseFont = true;
            labelControl3.Location = new System.Drawing.Point(44, 17);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(58, 13);
            labelControl3.TabIndex = 2;
            labelControl3.Text = "Название:";
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Controls.Add(gridControlPermissions);
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new System.Drawing.Size(581, 178);
            xtraTabPage2.Tag = 1;
            xtraTabPage2.Text = "Права доступа: Сбор данных ГИА";
            // 
            // gridControlPermissions
            // 
            gridControlPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControlPermissions.Location = new System.Drawing.Point(0, 0);
            gridControlPermissions.MainView = gridViewPermissions;
            gridControlPermissions.Name = "gridControlPermissions";
            gridControlPermissions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                cb_view,
                cb_updateexceptcode,
                cb_update,
                cb_create,
                cb_delete});
            gridControlPermissions.Size = new System.Drawing.Size(581, 178);
            gridControlPermissions.TabIndex = 0;
            gridControlPermissions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridViewPermissions});
            // 
            // gridViewPermissions
            // 
            gridViewPermissions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                ObjectNameColumn,
                ViewColumn,
                UpdateExceptCodeColumn,
                UpdateColumn,
                CreateColumn,
                DeleteColumn});
            gridViewPermissions.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridViewPermissions.GridControl = gridControlPermissions;
            gridViewPermissions.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            gridViewPermissions.Name = "gridViewPermissions";
            gridViewPermissions.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewPermissions.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewPermissions.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            gridViewPermissions.OptionsCustomization.AllowColumnMoving = false;
            gridViewPermissions.OptionsCustomization.AllowGroup = false;
            gridViewPermissions.OptionsFilter.AllowColumnMRUFilterList = false;
            gridViewPermissions.OptionsFilter.AllowFilterEditor = false;
            gridViewPermissions.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewPermissions.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridViewPermissions.OptionsSelection.EnableAppearanceHideSelection = false;
            gridViewPermissions.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            gridViewPermissions.OptionsView.EnableAppearanceEvenRow = true;
            gridViewPermissions.OptionsView.EnableAppearanceOddRow = true;
            gridViewPermissions.OptionsView.ShowDetailButtons = false;
            gridViewPermissions.OptionsView.ShowGroupExpandCollapseButtons = false;
            gridViewPermissions.OptionsView.ShowGroupPanel = false;
            gridViewPermissions.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // ObjectNameColumn
            // 
            ObjectNameColumn.Caption = "Название объекта";
            ObjectNameColumn.FieldName = "ObjectName";
            ObjectNameColumn.Name = "ObjectNameColumn";
            ObjectNameColumn.OptionsColumn.AllowEdit = false;
            ObjectNameColumn.Visible = true;
            ObjectNameColumn.VisibleIndex = 0;
            // 
            // ViewColumn
            // 
            ViewColumn.Caption = "Просмотр";
            ViewColumn.ColumnEdit = cb_view;
            ViewColumn.FieldName = "View";
            ViewColumn.Name = "ViewColumn";
            ViewColumn.Visible = true;
            ViewColumn.VisibleIndex = 1;
            // 
            // cb_view
            // 
            cb_view.AutoHeight = false;
            cb_view.Name = "cb_view";
            cb_view.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // UpdateExceptCodeColumn
            // 
            UpdateExceptCodeColumn.Caption = "Изменение (Кроме кода)";
            UpdateExceptCodeColumn.ColumnEdit = cb_updateexceptcode;
            UpdateExceptCodeColumn.FieldName = "UpdateExceptCode";
            UpdateExceptCodeColumn.Name = "UpdateExceptCodeColumn";
            UpdateExceptCodeColumn.Visible = true;
            UpdateExceptCodeColumn.VisibleIndex = 2;
            // 
            // cb_updateexceptcode
            // 
            cb_updateexceptcode.AutoHeight = false;
            cb_updateexceptcode.Name = "cb_updateexceptcode";
            cb_updateexceptcode.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // UpdateColumn
            // 
            UpdateColumn.Caption = "Изменение";
            UpdateColumn.ColumnEdit = cb_update;
            UpdateColumn.FieldName = "Update";
            UpdateColumn.Name = "UpdateColumn";
            UpdateColumn.Visible = true;
            UpdateColumn.VisibleIndex = 3;
            // 
            // cb_update
            // 
            cb_update.AutoHeight = false;
            cb_update.Name = "cb_update";
            // 
            // CreateColumn
            // 
            CreateColumn.Caption = "Создание";
            CreateColumn.ColumnEdit = cb_create;
            CreateColumn.FieldName = "Create";
            CreateColumn.Name = "CreateColumn";
            CreateColumn.Visible = true;
            CreateColumn.VisibleIndex = 4;
            // 
            // cb_create
            // 
            cb_create.AutoHeight = false;
            cb_create.Name = "cb_create";
            // 
            // DeleteColumn
            // 
            DeleteColumn.Caption = "Удаление";
            DeleteColumn.ColumnEdit = cb_delete;
            DeleteColumn.FieldName = "Delete";
            DeleteColumn.Name = "DeleteColumn";
            DeleteColumn.Visible = true;
            DeleteColumn.VisibleIndex = 5;
            // 
            // cb_delete
            // 
            cb_delete.AutoHeight = false;
            cb_delete.Name = "cb_delete";
            // 
            // xtraTabPage3
            // 
            xtraTabPage3.Controls.Add(gridControlPlanning);
            xtraTabPage3.Name = "xtraTabPage3";
            xtraTabPage3.Size = new System.Drawing.Size(581, 178);
            xtraTabPage3.Tag = 1;
            xtraTabPage3.Text = "Права доступа: Планирование ГИА";
            // 
            // gridControlPlanning
            // 
            gridControlPlanning.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControlPlanning.Location = new System.Drawing.Point(0, 0);
            gridControlPlanning.MainView = gridViewPlanning;
            gridControlPlanning.Name = "gridControlPlanning";
            gridControlPlanning.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                repositoryItemCheckEdit1,
                repositoryItemCheckEdit2,
                repositoryItemCheckEdit3,
                repositoryItemCheckEdit4,
                repositoryItemCheckEdit5});
            gridControlPlanning.Size = new System.Drawing.Size(581, 178);
            gridControlPlanning.TabIndex = 1;
            gridControlPlanning.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridViewPlanning});
            // 
            // gridViewPlanning
            // 
            gridViewPlanning.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                gridColumn1,
                gridColumn2});
            gridViewPlanning.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridViewPlanning.GridControl = gridControlPlanning;
            gridViewPlanning.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            gridViewPlanning.Name = "gridViewPlanning";
            gridViewPlanning.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewPlanning.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridViewPlanning.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            gridViewPlanning.OptionsCustomization.AllowColumnMoving = false;
            gridViewPlanning.OptionsCustomization.AllowGroup = false;
            gridViewPlanning.OptionsFilter.AllowColumnMRUFilterList = false;
            gridViewPlanning.OptionsFilter.AllowFilterEditor = false;
            gridViewPlanning.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewPlanning.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridViewPlanning.OptionsSelection.EnableAppearanceHideSelection = false;
            gridViewPlanning.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            gridViewPlanning.OptionsView.EnableAppearanceEvenRow = true;
            gridViewPlanning.OptionsView.EnableAppearanceOddRow = true;
            gridViewPlanning.OptionsView.ShowDetailButtons = false;
            gridViewPlanning.OptionsView.ShowGroupExpandCollapseButtons = false;
            gridViewPlanning.OptionsView.ShowGroupPanel = false;
            gridViewPlanning.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "Раздел планирования";
            gridColumn1.FieldName = "ObjectName";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "Доступ к функциям";
            gridColumn2.ColumnEdit = repositoryItemCheckEdit1;
            gridColumn2.FieldName = "View";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;
            gridColumn2.Width = 122;
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // repositoryItemCheckEdit2
            // 
            repositoryItemCheckEdit2.AutoHeight = false;
            repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // repositoryItemCheckEdit3
            // 
            repositoryItemCheckEdit3.AutoHeight = false;
            repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // repositoryItemCheckEdit4
            // 
            repositoryItemCheckEdit4.AutoHeight = false;
            repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // repositoryItemCheckEdit5
            // 
            repositoryItemCheckEdit5.AutoHeight = false;
            repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // cardButtonsControl1
            // 
            cardButtonsControl1.AddEnabled = true;
            cardButtonsControl1.AdditionalEnabled = true;
            cardButtonsControl1.AdditionalVisible = true;
            cardButtonsControl1.AddStationOUEnabled = true;
            cardButtonsControl1.AddStationOUVisible = true;
            cardButtonsControl1.AddVisible = true;
            cardButtonsControl1.CancelEnabled = true;
            cardButtonsControl1.CancelVisible = true;
            cardButtonsControl1.DeleteEnabled = true;
            cardButtonsControl1.DeleteVisible = true;
            cardButtonsControl1.Dock = System.Windows.Forms.DockStyle.Top;
            cardButtonsControl1.EditEnabled = true;
            cardButtonsControl1.EditVisible = true;
            cardButtonsControl1.HistoryEnabled = true;
            cardButtonsControl1.HistoryVisible = true;
            cardButtonsControl1.Location = new System.Drawing.Point(0, 0);
            cardButtonsControl1.LocksEnabled = true;
            cardButtonsControl1.LocksVisible = true;
            cardButtonsControl1.Name = "cardButtonsControl1";
            cardButtonsControl1.ReportEnabled = true;
            cardButtonsControl1.ReportVisible = true;
            cardButtonsControl1.RestoreEnabled = true;
            cardButtonsControl1.RestoreVisible = true;
            cardButtonsControl1.SaveEnabled = true;
            cardButtonsControl1.SaveVisible = true;
            cardButtonsControl1.Size = new System.Drawing.Size(590, 29);
            cardButtonsControl1.SyncEnabled = true;
            cardButtonsControl1.SyncVisible = true;
            cardButtonsControl1.TabIndex = 4;
            // 
            // gridView3
            // 
            gridView3.Name = "gridView3";
            // 
            // RolesViewSborControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(splitContainer1);
            Name = "RolesViewSborControl";
            Size = new System.Drawing.Size(590, 507);
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView2).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tb_rolename.Properties).EndInit();
            xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControlPermissions).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewPermissions).EndInit();
            ((System.ComponentModel.ISupportInitialize)cb_view).EndInit();
            ((System.ComponentModel.ISupportInitialize)cb_updateexceptcode).EndInit();
            ((System.ComponentModel.ISupportInitialize)cb_update).EndInit();
            ((System.ComponentModel.ISupportInitialize)cb_create).EndInit();
            ((System.ComponentModel.ISupportInitialize)cb_delete).EndInit();
            xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControlPlanning).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewPlanning).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit3).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit4).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit5).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView3).EndInit();
            ResumeLayout(false);
        }

    }

}
