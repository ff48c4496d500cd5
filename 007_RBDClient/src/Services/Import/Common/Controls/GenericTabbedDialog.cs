/*
 * Shows a modal dialog with one tab for each grid-marked collection on an import data source that
 * holds at least one entity flagged with a critical format. Each tab holds a read-only grid of
 * that collection and an Excel export link. Params must be assigned first: its setter configures
 * the buttons, title and caption, and BuildInterface and the export link later read ChooseVisible
 * and ReportFileName from it. BuildInterface reflects over ImportDataSource, builds each grid
 * through CreateGridCountrol and CreateGridView, and records each view with its tab caption in
 * GridViewsCollection. The save button checks the parameters' deny messages and sets the dialog
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Services.Import.DataSource;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Common;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Common.Entity;
using DevExpress.XtraTab;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Reporting;


namespace RBD.Client.Services.Import.Common.Controls
{
    public class GenericTabbedDialog : RbdForm, IGenericTabbedView
    {
        /// <summary>
        /// Assigning this immediately pushes button visibility and text, the title label and the
        /// window caption onto controls, so it needs the controls from InitializeComponent and
        /// should be set before BuildInterface runs.
        /// </summary>
        public GenericViewParams Params
        {
            get { return _params; }
            set
            {
                _params = value;

                btn_Save.Visible = _params.OkButtonVisible;
                btn_Save.Text = _params.OkButtonText;
                btn_Cancel.Visible = _params.CancelButtonVisible;
                btn_Cancel.Text = _params.CancelButtonText;
                lbl_Title.Text = _params.Title;
                Text = _params.HeaderText;
            }
        }

        public GenericTabbedDialog()
        {
            InitializeComponent();
            // Starts empty. BuildInterface appends one entry per created tab, and the export links
            // read the whole list when clicked.
            GridViewsCollection = new List<RBD.Client.Common.Entity.Tuple<GridView, string>>();
        }

        public void BuildInterface(ImportDataSource source)
        {
            try
            {
                // Only public instance properties of the declared ImportDataSource type are
                // scanned, so properties added by a subclass of the source object are not
                // considered.
                var sourceProperyInfos = typeof(ImportDataSource).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                foreach (var propertyInfo in sourceProperyInfos)
                {
                    if (!propertyInfo.IsGridItemType(typeof(GridItemAttribute)))
                        continue;

                    var itemsRaw = (System.Collections.ICollection)propertyInfo.GetValue(source, null);
                    // Non-entity elements are dropped silently. Every remaining entity is shown,
                    // not only the critical ones: a collection of 3 entities with 1 critical gets
                    // a tab with 3 rows, and an empty collection or one with no critical entity
                    // gets no tab.
                    var items = (from object i in itemsRaw where i is IImportEntity select (IImportEntity)i).ToList();
                    if (items.Any(c => c.IsCryticalFormat))
                    {
                        var page = new XtraTabPage()
                        {
                            Name = "pg_" + propertyInfo.Name,
                            Enabled = true,
                            Visible = true,
                            Text = propertyInfo.GetGridItemDescription(typeof(GridItemAttribute))
                        };
                        var grid = this.CreateGridCountrol("g_" + propertyInfo.Name);
                        var gridView = this.CreateGridView("gv_" + propertyInfo.Name);

                        // The tab caption stored here later becomes the suffix of this grid's
                        // export file name.
                        GridViewsCollection.Add(new RBD.Client.Common.Entity.Tuple<GridView, string>(gridView, page.Text));

                        // The view and control are linked in both directions and the view is
                        // registered in the control's view collection before columns and data are
                        // set.
                        gridView.GridControl = grid;
                        grid.MainView = gridView;
                        grid.ViewCollection.Add(gridView);

                        // The "Choose" column exists at this point because CreateGridView adds it
                        // with that field name. Description-based columns are then added after it.
                        gridView.Columns["Choose"].Visible = this.Params.ChooseVisible;
                        this.PopulateColumns(gridView, GridColumnsBuilder.BuildByDescriptionAttributeColumns(items));
                        this.SetSource(grid, from i in items select i);
                        // button
                        Panel panel = new Panel();
                        panel.Height = 25;
                        panel.Dock = DockStyle.Bottom;
                        var xprtToExcelBtn = new LinkLabel { Text = @"Экспорт в Excel", Padding = new Padding(5) };
                        // The handler reads the list at click time, so a link on any tab exports
                        // every grid built, one file per tab. For example, with ReportFileName "R"
                        // and tabs "A" and "B", the exports are named "R_A" and "R_B".
                        xprtToExcelBtn.Click += (sender, e) => GridViewsCollection.ForEach(view => new ReportingService().ExportGrDtoBaseExcel(view.X1.GridControl, this.Params.ReportFileName + "_" + view.X2));
                        panel.Controls.Add(xprtToExcelBtn);
                        // The filling grid is added before the bottom-docked panel, so the panel
                        // claims its 25-pixel strip and the grid takes the remaining space.
                        page.Controls.Add(grid);
                        page.Controls.Add(panel);

                        tab_Properties.TabPages.Add(page);
                    }
                }
            }
            catch (Exception ex)
            {
                string str = ex.Message;
            }
        }

        /// <summary>
        /// Creates a grid that fills its tab and hides the embedded navigator's append, edit,
        /// end-edit, cancel, remove and previous/next buttons, leaving the grid for viewing only.
        /// </summary>
        GridControl CreateGridCountrol(string name)
        {
            var result = new GridControl { Name = name };
            result.Dock = DockStyle.Fill;
            result.EmbeddedNavigator.Buttons.Append.Visible = false;
            result.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            result.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            result.EmbeddedNavigator.Buttons.Edit.Visible = false;
            result.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            result.EmbeddedNavigator.Buttons.Next.Visible = false;
            result.EmbeddedNavigator.Buttons.Prev.Visible = false;
            result.EmbeddedNavigator.Buttons.Remove.Visible = false;
            return result;
        }

        /// <summary>
        /// Builds a non-editable view with striped rows, an auto-filter row, no grouping, column
        /// moving or menus, and a fixed 25-pixel unbound boolean "Choose" column pinned at the
        /// left. BuildInterface then adds data columns after it.
        /// </summary>
        GridView CreateGridView(string name)
        {
            var result = new GridView { Name = name };

            result.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            result.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            result.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            result.Appearance.EvenRow.Options.UseBackColor = true;
            result.Appearance.EvenRow.Options.UseBorderColor = true;
            result.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            result.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            result.Appearance.OddRow.Options.UseBackColor = true;
            result.Appearance.OddRow.Options.UseBorderColor = true;
            result.Appearance.OddRow.Options.UseImage = true;
            result.Appearance.Row.Options.UseBackColor = true;
            result.Appearance.Row.Options.UseBorderColor = true;
            result.Appearance.Row.Options.UseImage = true;
            result.Appearance.Row.Options.UseTextOptions = true;
            result.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            result.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            result.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            result.Appearance.RowSeparator.Options.UseBackColor = true;
            result.Appearance.RowSeparator.Options.UseBorderColor = true;

            result.ColumnPanelRowHeight = 35;

            GridColumn column = new GridColumn();
            column.ColumnEdit = repositoryItemCheckEdit1;
            column.FieldName = "Choose";
            column.Fixed = FixedStyle.Left;
            column.MaxWidth = 25;
            column.MinWidth = 25;
            column.Name = "FChoose";
            column.OptionsColumn.FixedWidth = true;
            column.OptionsColumn.ShowCaption = false;
            column.OptionsFilter.AllowAutoFilter = false;
            column.OptionsFilter.AllowFilter = false;
            column.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            column.Visible = true;
            column.VisibleIndex = 0;
            column.Width = 25;

            result.Columns.AddRange(new GridColumn[] { column });
            result.CustomizationFormBounds = new Rectangle(1064, 527, 216, 178);
            result.DetailHeight = 390;
            result.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            result.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            result.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            result.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            result.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            result.OptionsBehavior.Editable = false;
            result.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            result.OptionsCustomization.AllowColumnMoving = false;
            result.OptionsCustomization.AllowGroup = false;
            result.OptionsDetail.EnableMasterViewMode = false;
            result.OptionsMenu.EnableColumnMenu = false;
            result.OptionsMenu.EnableFooterMenu = false;
            result.OptionsMenu.EnableGroupPanelMenu = false;
            result.OptionsNavigation.AutoFocusNewRow = true;
            result.OptionsSelection.EnableAppearanceFocusedCell = false;
            result.OptionsView.AnimationType = GridAnimationType.AnimateAllContent;
            result.OptionsView.ColumnAutoWidth = false;
            result.OptionsView.EnableAppearanceEvenRow = true;
            result.OptionsView.EnableAppearanceOddRow = true;
            result.OptionsView.RowAutoHeight = true;
            result.OptionsView.ShowAutoFilterRow = true;
            result.OptionsView.ShowDetailButtons = false;
            result.OptionsView.ShowGroupPanel = false;
            result.OptionsView.ShowIndicator = false;
            // Wires key-up handling to CheckRow and custom cell editors through extension methods,
            // before the view is attached to its grid.
            result.AttachKeyUpEvent(CheckRow);
            result.AttachCustomRowCellEditEvent();
            return result;
        }

        public void CheckRow(object id, bool choose)
        {
        }

        public void SetSource(GridControl grid, IEnumerable<object> source)
        {
            // ToArray materialises the sequence, so the grid binds to a fixed array, and later
            // changes to the source sequence are not reflected.
            grid.DataSource = source.ToArray();
        }

        public void PopulateColumns(GridView grid, List<RBD.Client.Services.Import.Common.Entities.ControlEntities.GridColumnEntity> columns)
        {
            grid.CreateColumns(columns);
        }

        #region " Events and Handlers "

        public event Action<object, string> OnCellClick;
        public event Action<Guid, Guid, bool> OnCheckRow;
        public event Action OnSave;

        #endregion

        #region " Private Fields "

        /// <summary>
        /// Pairs each built view with its tab caption. It is filled in tab order and used only by
        /// the export links.
        /// </summary>
        readonly List<RBD.Client.Common.Entity.Tuple<GridView, string>> GridViewsCollection;

        #endregion

        #region " Events Handlers "

        /// <summary>
        /// The designer sets this button's result to OK, but this handler replaces that result.
        /// Setting DialogResult to any non-None value closes the modal form.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // With deny messages present, the list is shown one per line and the dialog always
            // closes with Cancel. For example, messages "X" and "Y" appear on two lines below the
            // heading.
            if (_params.ExportOrImportDenyMessages.Any())
            {
                XtraMessageBox.Show(this, "Экспорт невозможен. Необходимо заполнить поля следующих объектов\n" + String.Join("\n", _params.ExportOrImportDenyMessages.ToArray()), @"Контроль формата экспорта", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.Cancel;
            }
            else
                DialogResult = XtraMessageBox.Show(this, "Поля содержат некорректный формат. Вы уверены, что хотите сформировать файл экспорта?", @"Контроль формата экспорта", MessageBoxButtons.OKCancel);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed, and only when called from Dispose rather than
            // the finalizer. The base form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region " Code generated by Windows Form Designer "

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_Save = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lbl_Title = new DevExpress.XtraEditors.LabelControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tab_Properties = new DevExpress.XtraTab.XtraTabControl();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(5, 505);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1043, 30);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_Save);
            this.panel2.Controls.Add(this.btn_Cancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(623, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(420, 30);
            this.panel2.TabIndex = 0;
            // 
            // btn_Save
            // 
            this.btn_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Save.Location = new System.Drawing.Point(83, 0);
            this.btn_Save.Margin = new System.Windows.Forms.Padding(10);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Padding = new System.Windows.Forms.Padding(10);
            this.btn_Save.Size = new System.Drawing.Size(165, 28);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.Text = "Сохранить";
            this.btn_Save.Visible = false;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(255, 0);
            this.btn_Cancel.Margin = new System.Windows.Forms.Padding(10);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Padding = new System.Windows.Forms.Padding(10);
            this.btn_Cancel.Size = new System.Drawing.Size(165, 28);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Отмена";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lbl_Title);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(5, 5);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1043, 31);
            this.panelControl1.TabIndex = 4;
            // 
            // lbl_Title
            // 
            this.lbl_Title.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbl_Title.Appearance.Options.UseFont = true;
            this.lbl_Title.Location = new System.Drawing.Point(5, 7);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(70, 16);
            this.lbl_Title.TabIndex = 0;
            this.lbl_Title.Text = "[Заголовок]";
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(5, 36);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1043, 10);
            this.panel3.TabIndex = 36;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(5, 495);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1043, 10);
            this.panel4.TabIndex = 37;
            // 
            // tab_Properties
            // 
            this.tab_Properties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_Properties.Location = new System.Drawing.Point(5, 46);
            this.tab_Properties.Name = "tab_Properties";
            this.tab_Properties.Size = new System.Drawing.Size(1043, 449);
            this.tab_Properties.TabIndex = 38;
            // 
            // GenericTabbedDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(1053, 540);
            this.Controls.Add(this.tab_Properties);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(800, 300);
            this.Name = "GenericTabbedDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region " Private Fields "

        /// <summary>
        /// Kept so that the save handler can read the deny messages and the export links can read
        /// ReportFileName after the setter has run.
        /// </summary>
        GenericViewParams _params;
        System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btn_Save;
        private DevExpress.XtraEditors.SimpleButton btn_Cancel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl lbl_Title;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraTab.XtraTabControl tab_Properties;

        #endregion
    }
}
