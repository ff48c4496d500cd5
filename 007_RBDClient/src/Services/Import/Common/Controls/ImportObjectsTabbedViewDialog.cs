/*
 * Shows imported objects of seven kinds, one DevExpress grid per tab, and lets the user tick rows
 * through a "Choose" check column. A caller fills the dialog through the Populate*Columns,
 * Set*Source and Params members; a null or empty source hides its tab. Row clicks and the per-tab
 * select-all and clear-all links both go through CheckRow, which files every ticked object in
 * _selections and every unticked one in _unselections, each tagged with its TabPages value. The
 * *Selections and *Unselections properties later filter those dictionaries by tab and cast the
 * keys back to entity types. Window size, position and maximized state are read from
 * WizardSettings when the dialog is built and written back when it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using System.Drawing;
using DevExpress.Utils.Win;
using RBD.Client.Services.Import.ImportWizard.Base;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Services.Reporting;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Services.Import.Common.Controls
{
    public class ImportObjectsTabbedViewDialog : RbdForm, IImportObjectsTabbedView
    {
        /// <summary>
        /// The numeric order of these members is load-bearing: ShowHideTab indexes an array by
        /// (int)page, so PEPS is 0 and PVEPS is 6, matching the array there and the tab order in
        /// InitializeComponent.
        /// </summary>
        public enum TabPages
        {
            PEPS,
            PEOS,
            SWOE,
            SEA,
            SE,
            EE, 
            PVEPS
        }

        public void ShowHideTab(bool show, TabPages page)
        {
            // The array is rebuilt on each call and indexed by the enum's integer value, so adding
            // or reordering a TabPages member without changing this array makes the call switch
            // the wrong tab. Example: TabPages.SEA is 3, which selects tab_SEA.
            new[] { tab_PEPS, tab_PEOS, tab_SWOE, tab_SEA, tab_SE, tab_EE, tab_PVEPS }[(int)page].PageVisible = show;
        }

        /// <summary>
        /// Write-only: applying a ViewObjectsParamsEntity switches the dialog between a read-only
        /// browser and a chooser, and it must run after the designer has created the columns,
        /// because it looks each "Choose" column up by field name.
        /// </summary>
        public ViewObjectsParamsEntity Params
        {
            set
            {
                Text = value.Title;
                // The chained assignment gives all seven "Choose" columns the same visibility;
                // each lookup by name expects a column with field name "Choose" to exist in that
                // view.
                gridViewPEPS.Columns["Choose"].Visible =
                    gridViewPVEPS.Columns["Choose"].Visible =
                    gridViewPEOS.Columns["Choose"].Visible =
                    gridViewSWOE.Columns["Choose"].Visible =
                    gridViewSEA.Columns["Choose"].Visible =
                    gridViewEE.Columns["Choose"].Visible =
                    gridViewSE.Columns["Choose"].Visible =
                        value.ChooseVisible;

                // Without choosing there is nothing to save, so the save button is hidden and the
                // cancel button takes a different caption.
                btn_Save.Visible = value.ChooseVisible;
                btn_Cancel.Text = value.ChooseVisible ? "Отмена" : "Закрыть";
                
                // Six selection panels follow the flag; selectionPEPSPanelControl is the one
                // placed on the PVEPS tab, and the PEPS tab has no select-all panel, so its rows
                // can only be ticked one at a time.
                selectionEEPanelControl.Visible =
                    selectionPEOSPanelControl.Visible =
                    selectionSEAPanelControl.Visible =
                    selectionSEPanelControl.Visible =
                    selectionSWOEPanelControl.Visible =
                    selectionPEPSPanelControl.Visible =
                        value.ChooseVisible;
            }
        }

        public ImportObjectsTabbedViewDialog()
        {
            // InitializeComponent must run first, because every handler below is attached to grid
            // views it creates.
            InitializeComponent();
            // Выбор объектов
            gridViewPEPS.RowClick += grid_RowClick;
            // The same RowClick handler and the same three helper attachments are repeated for
            // each of the seven grid views, so a new tab needs the same block to behave like the
            // others.
            GridViewHelper.AttachRowStyleEvent(gridViewPEPS, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridViewPEPS);
            GridViewHelper.AttachKeyUpEvent(gridViewPEPS, null);

            gridViewPEOS.RowClick += grid_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridViewPEOS, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridViewPEOS);
            GridViewHelper.AttachKeyUpEvent(gridViewPEOS, null);

            gridViewSWOE.RowClick += grid_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridViewSWOE, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridViewSWOE);
            GridViewHelper.AttachKeyUpEvent(gridViewSWOE, null);

            gridViewSEA.RowClick += grid_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridViewSEA, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridViewSEA);
            GridViewHelper.AttachKeyUpEvent(gridViewSEA, null);

            gridViewSE.RowClick += grid_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridViewSE, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridViewSE);
            GridViewHelper.AttachKeyUpEvent(gridViewSE, null);

            gridViewEE.RowClick += grid_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridViewEE, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridViewEE);
            GridViewHelper.AttachKeyUpEvent(gridViewEE, null);

            gridViewPVEPS.RowClick += grid_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridViewPVEPS, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridViewPVEPS);
            GridViewHelper.AttachKeyUpEvent(gridViewPVEPS, null);

            // Closing here still raises Closing, so the window geometry is saved on cancel as well
            // as on save.
            btn_Cancel.Click += (a, b) => { Close(); };

            // Saved geometry is applied only when it looks usable; otherwise the designer defaults
            // (CenterParent, 834x473 client area) stay.
            var settings = WizardSettings.LoadSettings();
            // Width and height are taken only together and only when both are positive, so a
            // record with a zero width keeps the designer size.
            if (settings.ObjectViewDialogWidth > 0 && settings.ObjectViewDialogHeight > 0)
            {
                Width = settings.ObjectViewDialogWidth;
                Height = settings.ObjectViewDialogHeight;
            }
            // A position is restored only when both coordinates are positive. Example: a saved X
            // of 0 and Y of 120 fails the test and the form keeps CenterParent; StartPosition must
            // be Manual or WinForms ignores the Location set here.
            if (settings.ObjectViewDialogX > 0 && settings.ObjectViewDialogY > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(settings.ObjectViewDialogX, settings.ObjectViewDialogY);
            }
            // Applied last, after size and position, so the normal bounds are in place before the
            // window may be maximized.
            WindowState = settings.ObjectViewDialogMaximized ? FormWindowState.Maximized : FormWindowState.Normal;

            Closing += ImportObjectsViewDialog_Closing;

            // The two dictionaries live for the dialog's lifetime and are never cleared, so they
            // collect every toggle made while it is open.
            _selections = new Dictionary<object, TabPages>();
            _unselections = new Dictionary<object, TabPages>();
        }

        /// <summary>
        /// Keeps each object in at most one of the two dictionaries: ticking removes it from
        /// _unselections and adds it to _selections, unticking does the reverse. Repeated calls
        /// with the same state change nothing, and a page is recorded only when the key is first
        /// added, so a later call with a different page does not retag an existing entry. Example:
        /// tick, untick, tick on one row leaves it only in _selections. Keys use the entity's own
        /// equality, and a null id makes Dictionary throw.
        /// </summary>
        public void CheckRow(object id, bool choose, TabPages page)
        {
            if (!choose)
            {
                if (!_unselections.ContainsKey(id))
                    _unselections.Add(id, page);
                if (_selections.ContainsKey(id))
                    _selections.Remove(id);
            }
            else
            {
                if (_unselections.ContainsKey(id))
                    _unselections.Remove(id);
                if (!_selections.ContainsKey(id))
                    _selections.Add(id, page);
            }
        }

        /// <summary>
        /// Reloads the settings before writing so that only the five dialog values are replaced and
        /// the rest of the stored settings are kept as loaded.
        /// </summary>
        void ImportObjectsViewDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var settings = WizardSettings.LoadSettings();

            settings.ObjectViewDialogWidth = this.Width;
            settings.ObjectViewDialogHeight = this.Height;
            settings.ObjectViewDialogX = this.Location.X;
            settings.ObjectViewDialogY = this.Location.Y;
            // Width, Height and Location are stored as they are at closing time, together with a
            // flag telling whether the window was maximized.
            settings.ObjectViewDialogMaximized = (this.WindowState == FormWindowState.Maximized);

            WizardSettings.SaveSettings(settings);
        }

        /// <summary>
        /// A null or empty source hides the tab and leaves the grid's previous DataSource
        /// untouched; nothing in these setters shows a hidden tab again.
        /// </summary>
        public void SetPVEPSSource(IEnumerable<PVEPSEntity> source)
        {
            if (source == null || !source.Any())
            {
                ShowHideTab(false, TabPages.PVEPS);
                return;
            }

            // ToArray binds the grid to a fixed snapshot; the source is enumerated once by Any and
            // again here, so a lazy query runs twice.
            grid_PVEPS.DataSource = source.ToArray();
        }

        public void SetPEPSSource(IEnumerable<PEPSEntity> source)
        {
            if (source == null || !source.Any())
            {
                ShowHideTab(false, TabPages.PEPS);
                return;
            }

            grid_PEPS.DataSource = source.ToArray();
        }
        
        public void SetPEOSSource(IEnumerable<PEOSEntity> source)
        {
            if (source == null || !source.Any())
            {
                ShowHideTab(false, TabPages.PEOS);
                return;
            }

            grid_PEOS.DataSource = source.ToArray();
        }

        public void SetSWOESource(IEnumerable<SWOEEntity> source)
        {
            if (source == null || !source.Any())
            {
                ShowHideTab(false, TabPages.SWOE);
                return;
            }

            grid_SWOE.DataSource = source.ToArray();
        }

        public void SetSEASource(IEnumerable<SEAEntity> source)
        {
            if (source == null || !source.Any())
            {
                ShowHideTab(false, TabPages.SEA);
                return;
            }

            grid_SEA.DataSource = source.ToArray();
        }

        public void SetSESource(IEnumerable<SEEntity> source)
        {
            if (source == null || !source.Any())
            {
                ShowHideTab(false, TabPages.SE);
                return;
            }

            grid_SE.DataSource = source.ToArray();
        }

        public void SetEESource(IEnumerable<EEEntity> source)
        {
            if (source == null || !source.Any())
            {
                ShowHideTab(false, TabPages.EE);
                return;
            }

            grid_EE.DataSource = source.ToArray();
        }

        /// <summary>
        /// Column creation is delegated to GridViewHelper for the PEPS view; the six methods below
        /// do the same for their own views.
        /// </summary>
        public void PopulatePEPSColumns(List<GridColumnEntity> columns)
        {
            GridViewHelper.CreateColumns(gridViewPEPS, columns);
        }

        public void PopulatePVEPSColumns(List<GridColumnEntity> columns)
        {
            GridViewHelper.CreateColumns(gridViewPVEPS, columns);
        }

        public void PopulatePEOSColumns(List<GridColumnEntity> columns)
        {
            GridViewHelper.CreateColumns(gridViewPEOS, columns);
        }

        public void PopulateSWOEColumns(List<GridColumnEntity> columns)
        {
            GridViewHelper.CreateColumns(gridViewSWOE, columns);
        }

        public void PopulateSEAColumns(List<GridColumnEntity> columns)
        {
            GridViewHelper.CreateColumns(gridViewSEA, columns);
        }

        public void PopulateSEColumns(List<GridColumnEntity> columns)
        {
            GridViewHelper.CreateColumns(gridViewSE, columns);
        }

        public void PopulateEEColumns(List<GridColumnEntity> columns)
        {
            GridViewHelper.CreateColumns(gridViewEE, columns);
        }

        /// <summary>
        /// Objects the user has unticked, tagged with the tab they came from; a key is never in
        /// both dictionaries at once, as CheckRow guarantees.
        /// </summary>
        private readonly Dictionary<object, TabPages> _unselections;
        /// <summary>
        /// Objects the user has ticked, tagged with the tab they came from; keys are row objects
        /// taken from the grids, not copies.
        /// </summary>
        private readonly Dictionary<object, TabPages> _selections;

        /// <summary>
        /// Each of these getters builds a new list on every access by filtering one dictionary on
        /// its page and casting the key; the cast relies on every key tagged with that page being
        /// of the matching entity type.
        /// </summary>
        public List<PVEPSEntity> PVEPSSelections
        {
            get
            {
                // PVEPS rows are tagged PVEPS by grid_RowClick and by the PVEPS select-all links,
                // so, though PVEPSEntity derives from PEPSEntity, they do not show up in
                // PEPSSelections.
                return _selections.Where(c => c.Value == TabPages.PVEPS).Select(c => (PVEPSEntity)c.Key).ToList();
            }
        }

        public List<PVEPSEntity> PVEPSUnselections
        {
            get
            {
                return _unselections.Where(c => c.Value == TabPages.PVEPS).Select(c => (PVEPSEntity)c.Key).ToList();
            }
        }

        public List<PEPSEntity> PEPSSelections
        {
            get
            {
                return _selections.Where(c => c.Value == TabPages.PEPS).Select(c => (PEPSEntity)c.Key).ToList();
            }
        }

        public List<PEPSEntity> PEPSUnselections
        {
            get
            {
                return _unselections.Where(c => c.Value == TabPages.PEPS).Select(c => (PEPSEntity)c.Key).ToList();
            }
        }

        public List<PEOSEntity> PEOSSelections
        {
            get
            {
                return _selections.Where(c => c.Value == TabPages.PEOS).Select(c => (PEOSEntity)c.Key).ToList();
            }
        }

        public List<PEOSEntity> PEOSUnselections
        {
            get
            {
                return _unselections.Where(c => c.Value == TabPages.PEOS).Select(c => (PEOSEntity)c.Key).ToList();
            }
        }

        public List<SWOEEntity> SWOESelections
        {
            get
            {
                return _selections.Where(c => c.Value == TabPages.SWOE).Select(c => (SWOEEntity)c.Key).ToList();
            }
        }

        public List<SWOEEntity> SWOEUnselections
        {
            get
            {
                return _unselections.Where(c => c.Value == TabPages.SWOE).Select(c => (SWOEEntity)c.Key).ToList();
            }
        }

        public List<SEAEntity> SEASelections
        {
            get
            {
                return _selections.Where(c => c.Value == TabPages.SEA).Select(c => (SEAEntity)c.Key).ToList();
            }
        }

        public List<SEAEntity> SEAUnselections
        {
            get
            {
                return _unselections.Where(c => c.Value == TabPages.SEA).Select(c => (SEAEntity)c.Key).ToList();
            }
        }

        public List<SEEntity> SESelections
        {
            get
            {
                return _selections.Where(c => c.Value == TabPages.SE).Select(c => (SEEntity)c.Key).ToList();
            }
        }

        public List<SEEntity> SEUnselections
        {
            get
            {
                return _unselections.Where(c => c.Value == TabPages.SE).Select(c => (SEEntity)c.Key).ToList();
            }
        }

        public List<EEEntity> EESelections
        {
            get
            {
                return _selections.Where(c => c.Value == TabPages.EE).Select(c => (EEEntity)c.Key).ToList();
            }
        }

        public List<EEEntity> EEUnselections
        {
            get
            {
                return _unselections.Where(c => c.Value == TabPages.EE).Select(c => (EEEntity)c.Key).ToList();
            }
        }

        /// <summary>
        /// The views are not editable, so ticking is done here instead of by an in-place editor: a
        /// click is hit-tested and only a click inside the "Choose" column toggles the row.
        /// </summary>
        void grid_RowClick(object sender, RowClickEventArgs e)
        {
            var gridView = sender as GridView;
            // The sender is taken as a GridView because this handler is attached only to the seven
            // grid views in the constructor.
            var hitInfo = gridView.CalcHitInfo(e.X, e.Y);
            // Clicks on any other column, or outside a column, fall through without changing
            // either dictionary.
            if (hitInfo.Column != null && hitInfo.Column.FieldName == "Choose")
            {
                // Rows that are not ChooseEntity are ignored; unlike SelectAllRows, this path does
                // not check IsDisabled.
                var entity = gridView.GetRow(e.RowHandle) as ChooseEntity;
                if (entity != null)
                {
                    // The new value is the negation of the row's current Choose; CheckRow below
                    // then reads entity.Choose after this set, so the recorded state is what the
                    // row object holds at that point.
                    gridView.SetRowCellValue(e.RowHandle, gridView.Columns["Choose"], !entity.Choose);

                    // The first matching type decides which page the row is recorded under.
                    // PVEPSEntity derives from PEPSEntity, so it is tested first.
                    if (entity is PVEPSEntity)
                    {
                        CheckRow(entity, entity.Choose, TabPages.PVEPS);
                    }
                    else if (entity is PEPSEntity)
                    {
                        CheckRow(entity, entity.Choose, TabPages.PEPS);
                    }
                    else if (entity is PEOSEntity)
                    {
                        CheckRow(entity, entity.Choose, TabPages.PEOS);
                    }
                    else if (entity is SWOEEntity)
                    {
                        CheckRow(entity, entity.Choose, TabPages.SWOE);
                    }
                    else if (entity is SEAEntity)
                    {
                        CheckRow(entity, entity.Choose, TabPages.SEA);
                    }
                    else if (entity is SEEntity)
                    {
                        CheckRow(entity, entity.Choose, TabPages.SE);
                    }
                    else if (entity is EEEntity)
                    {
                        CheckRow(entity, entity.Choose, TabPages.EE);
                    }
                }
            }
        }

        /// <summary>
        /// Resolved from WizardManagers on every access rather than cached, and used both when the
        /// dialog opens and when it closes.
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        /// <summary>
        /// Each export link passes its own tab's grid and the dialog title (set through Params) to
        /// the reporting service; a new ReportingService is created per click.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gridViewPEOS.GridControl, Text);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gridViewSWOE.GridControl, Text);
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gridViewSEA.GridControl, Text);
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gridViewSE.GridControl, Text);
        }

        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gridViewEE.GridControl, Text);
        }

        private void linkLabel7_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gridViewPVEPS.GridControl, Text);
        }

        /// <summary>
        /// Sets every row currently in the view to the given state and records each through
        /// CheckRow under the page the caller passes, so the page is fixed by the link that was
        /// clicked rather than by the row's type.
        /// </summary>
        private void SelectAllRows(bool choose, GridView gridView, TabPages tabPage)
        {
            // RowCount and handles 0..RowCount-1 cover the data rows the view currently shows, so
            // rows hidden by the auto filter row keep their state and stay out of the
            // dictionaries.
            for (var i = 0; i < gridView.RowCount; i++)
            {
                var item = gridView.GetRow(i) as ChooseEntity;

                // Disabled rows and rows that are not ChooseEntity are skipped, so select-all
                // never ticks a disabled row and clear-all never records one as unticked.
                if (item == null || item.IsDisabled)
                    continue;

                // Sets the cell to the requested value directly instead of toggling, so running
                // select-all twice leaves the same result.
                gridView.SetRowCellValue(i, gridView.Columns["Choose"], choose);
                CheckRow(item, choose, tabPage);
            }
        }

        /// <summary>
        /// The select and clear links of each tab come in pairs calling SelectAllRows with true and
        /// false for that tab's view and page; this pair serves the PEOS tab.
        /// </summary>
        private void selectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewPEOS, TabPages.PEOS);
        }

        private void UnselectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewPEOS, TabPages.PEOS);
        }

        private void linkLabel8_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewSWOE, TabPages.SWOE);
        }

        private void linkLabel9_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewSWOE, TabPages.SWOE);
        }

        private void linkLabel10_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewSEA, TabPages.SEA);
        }

        private void linkLabel11_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewSEA, TabPages.SEA);
        }

        private void linkLabel12_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewSE, TabPages.SE);
        }

        private void linkLabel13_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewSE, TabPages.SE);
        }

        private void linkLabel15_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewEE, TabPages.EE);
        }

        private void linkLabel16_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewEE, TabPages.EE);
        }

        /// <summary>
        /// This pair sits on the PVEPS tab and records its rows under TabPages.PVEPS.
        /// </summary>
        private void linkLabel17_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewPVEPS, TabPages.PVEPS);
        }

        private void linkLabel18_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewPVEPS, TabPages.PVEPS);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The base Form disposal releases the child controls; the components container is disposed
        /// only when it has been set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the seven tab pages in TabPages order, each with a docked grid whose main view
        /// starts with a fixed 25-pixel unbound Boolean column named by field "Choose", and, on six
        /// tabs, a bottom strip with select-all, clear-all and export links. Views are set
        /// non-editable with the auto filter row shown. Save returns DialogResult.OK and cancel
        /// returns DialogResult.Cancel as AcceptButton and CancelButton, and the PEOS tab is
        /// selected first.
        /// </summary>
        private void InitializeComponent()
        {
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_Save = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tab_PEOS = new DevExpress.XtraTab.XtraTabPage();
            this.grid_PEOS = new DevExpress.XtraGrid.GridControl();
            this.gridViewPEOS = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FChoose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.selectionPEOSPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.selectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.UnselectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.tab_Properties = new DevExpress.XtraTab.XtraTabControl();
            this.tab_PEPS = new DevExpress.XtraTab.XtraTabPage();
            this.grid_PEPS = new DevExpress.XtraGrid.GridControl();
            this.gridViewPEPS = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.grid_PVEPS = new DevExpress.XtraGrid.GridControl();
            this.gridViewPVEPS = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView14 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tab_SWOE = new DevExpress.XtraTab.XtraTabPage();
            this.grid_SWOE = new DevExpress.XtraGrid.GridControl();
            this.gridViewSWOE = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.selectionSWOEPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel8 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel9 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.tab_SEA = new DevExpress.XtraTab.XtraTabPage();
            this.grid_SEA = new DevExpress.XtraGrid.GridControl();
            this.gridViewSEA = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.selectionSEAPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel10 = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabel11 = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.tab_SE = new DevExpress.XtraTab.XtraTabPage();
            this.grid_SE = new DevExpress.XtraGrid.GridControl();
            this.gridViewSE = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.selectionSEPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel12 = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.linkLabel13 = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.tab_EE = new DevExpress.XtraTab.XtraTabPage();
            this.grid_EE = new DevExpress.XtraGrid.GridControl();
            this.gridViewEE = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.selectionEEPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel15 = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.linkLabel16 = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.tab_PVEPS = new DevExpress.XtraTab.XtraTabPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel7 = new System.Windows.Forms.LinkLabel();
            this.selectionPEPSPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel17 = new System.Windows.Forms.LinkLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.linkLabel18 = new System.Windows.Forms.LinkLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel9 = new System.Windows.Forms.Panel();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            this.tab_PEOS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_PEOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPEOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionPEOSPanelControl)).BeginInit();
            this.selectionPEOSPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_Properties)).BeginInit();
            this.tab_Properties.SuspendLayout();
            this.tab_PEPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_PEPS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPEPS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_PVEPS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPVEPS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            this.tab_SWOE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_SWOE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSWOE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionSWOEPanelControl)).BeginInit();
            this.selectionSWOEPanelControl.SuspendLayout();
            this.tab_SEA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_SEA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSEA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionSEAPanelControl)).BeginInit();
            this.selectionSEAPanelControl.SuspendLayout();
            this.tab_SE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_SE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionSEPanelControl)).BeginInit();
            this.selectionSEPanelControl.SuspendLayout();
            this.tab_EE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_EE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionEEPanelControl)).BeginInit();
            this.selectionEEPanelControl.SuspendLayout();
            this.tab_PVEPS.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionPEPSPanelControl)).BeginInit();
            this.selectionPEPSPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(5, 430);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(824, 8);
            this.panel4.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_Save);
            this.panel2.Controls.Add(this.btn_Cancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(404, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(420, 30);
            this.panel2.TabIndex = 0;
            // 
            // btn_Save
            // 
            this.btn_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Save.Location = new System.Drawing.Point(193, 0);
            this.btn_Save.Margin = new System.Windows.Forms.Padding(10);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Padding = new System.Windows.Forms.Padding(10);
            this.btn_Save.Size = new System.Drawing.Size(110, 28);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.Text = "Сохранить";
            this.btn_Save.Visible = false;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(310, 0);
            this.btn_Cancel.Margin = new System.Windows.Forms.Padding(10);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Padding = new System.Windows.Forms.Padding(10);
            this.btn_Cancel.Size = new System.Drawing.Size(110, 28);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Отмена";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(5, 438);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(824, 30);
            this.panel1.TabIndex = 1;
            // 
            // gridView2
            // 
            this.gridView2.Name = "gridView2";
            // 
            // gridView3
            // 
            this.gridView3.Name = "gridView3";
            // 
            // gridView4
            // 
            this.gridView4.Name = "gridView4";
            // 
            // gridView6
            // 
            this.gridView6.Name = "gridView6";
            // 
            // tab_PEOS
            // 
            this.tab_PEOS.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tab_PEOS.Appearance.PageClient.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tab_PEOS.Appearance.PageClient.Options.UseBackColor = true;
            this.tab_PEOS.Appearance.PageClient.Options.UseForeColor = true;
            this.tab_PEOS.Controls.Add(this.grid_PEOS);
            this.tab_PEOS.Controls.Add(this.panel3);
            this.tab_PEOS.Name = "tab_PEOS";
            this.tab_PEOS.Padding = new System.Windows.Forms.Padding(5);
            this.tab_PEOS.Size = new System.Drawing.Size(815, 394);
            this.tab_PEOS.Text = "Расп. участников";
            // 
            // grid_PEOS
            // 
            this.grid_PEOS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_PEOS.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid_PEOS.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.grid_PEOS.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid_PEOS.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid_PEOS.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid_PEOS.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid_PEOS.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid_PEOS.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid_PEOS.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.grid_PEOS.Location = new System.Drawing.Point(5, 5);
            this.grid_PEOS.MainView = this.gridViewPEOS;
            this.grid_PEOS.Name = "grid_PEOS";
            this.grid_PEOS.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.grid_PEOS.Size = new System.Drawing.Size(805, 364);
            this.grid_PEOS.TabIndex = 8;
            this.grid_PEOS.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPEOS,
            this.gridView1});
            // 
            // gridViewPEOS
            // 
            this.gridViewPEOS.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewPEOS.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewPEOS.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewPEOS.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewPEOS.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewPEOS.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewPEOS.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewPEOS.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewPEOS.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewPEOS.Appearance.OddRow.Options.UseImage = true;
            this.gridViewPEOS.Appearance.Row.Options.UseBackColor = true;
            this.gridViewPEOS.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewPEOS.Appearance.Row.Options.UseImage = true;
            this.gridViewPEOS.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewPEOS.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewPEOS.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewPEOS.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewPEOS.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewPEOS.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewPEOS.ColumnPanelRowHeight = 35;
            this.gridViewPEOS.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FChoose});
            this.gridViewPEOS.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewPEOS.DetailHeight = 390;
            this.gridViewPEOS.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewPEOS.GridControl = this.grid_PEOS;
            this.gridViewPEOS.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewPEOS.Name = "gridViewPEOS";
            this.gridViewPEOS.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPEOS.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPEOS.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewPEOS.OptionsBehavior.Editable = false;
            this.gridViewPEOS.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewPEOS.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewPEOS.OptionsCustomization.AllowGroup = false;
            this.gridViewPEOS.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewPEOS.OptionsMenu.EnableColumnMenu = false;
            this.gridViewPEOS.OptionsMenu.EnableFooterMenu = false;
            this.gridViewPEOS.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewPEOS.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewPEOS.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewPEOS.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewPEOS.OptionsView.ColumnAutoWidth = false;
            this.gridViewPEOS.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewPEOS.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewPEOS.OptionsView.RowAutoHeight = true;
            this.gridViewPEOS.OptionsView.ShowAutoFilterRow = true;
            this.gridViewPEOS.OptionsView.ShowDetailButtons = false;
            this.gridViewPEOS.OptionsView.ShowGroupPanel = false;
            this.gridViewPEOS.OptionsView.ShowIndicator = false;
            // 
            // FChoose
            // 
            this.FChoose.ColumnEdit = this.repositoryItemCheckEdit1;
            this.FChoose.FieldName = "Choose";
            this.FChoose.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.FChoose.MaxWidth = 25;
            this.FChoose.MinWidth = 25;
            this.FChoose.Name = "FChoose";
            this.FChoose.OptionsColumn.FixedWidth = true;
            this.FChoose.OptionsColumn.ShowCaption = false;
            this.FChoose.OptionsFilter.AllowAutoFilter = false;
            this.FChoose.OptionsFilter.AllowFilter = false;
            this.FChoose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.FChoose.Visible = true;
            this.FChoose.VisibleIndex = 0;
            this.FChoose.Width = 25;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.grid_PEOS;
            this.gridView1.Name = "gridView1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panelControl1);
            this.panel3.Controls.Add(this.selectionPEOSPanelControl);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(5, 369);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(805, 20);
            this.panel3.TabIndex = 7;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.linkLabel1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(171, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(104, 20);
            this.panelControl1.TabIndex = 9;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(3, 4);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(86, 13);
            this.linkLabel1.TabIndex = 4;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Экспорт в Excel";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // selectionPEOSPanelControl
            // 
            this.selectionPEOSPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.selectionPEOSPanelControl.Controls.Add(this.selectAllLinkLabel);
            this.selectionPEOSPanelControl.Controls.Add(this.label3);
            this.selectionPEOSPanelControl.Controls.Add(this.UnselectAllLinkLabel);
            this.selectionPEOSPanelControl.Controls.Add(this.label2);
            this.selectionPEOSPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.selectionPEOSPanelControl.Location = new System.Drawing.Point(0, 0);
            this.selectionPEOSPanelControl.Name = "selectionPEOSPanelControl";
            this.selectionPEOSPanelControl.Size = new System.Drawing.Size(171, 20);
            this.selectionPEOSPanelControl.TabIndex = 8;
            // 
            // selectAllLinkLabel
            // 
            this.selectAllLinkLabel.AutoSize = true;
            this.selectAllLinkLabel.Location = new System.Drawing.Point(3, 4);
            this.selectAllLinkLabel.Name = "selectAllLinkLabel";
            this.selectAllLinkLabel.Size = new System.Drawing.Size(71, 13);
            this.selectAllLinkLabel.TabIndex = 5;
            this.selectAllLinkLabel.TabStop = true;
            this.selectAllLinkLabel.Text = "Выбрать все";
            this.selectAllLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLinkLabel_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(160, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "|";
            // 
            // UnselectAllLinkLabel
            // 
            this.UnselectAllLinkLabel.AutoSize = true;
            this.UnselectAllLinkLabel.Location = new System.Drawing.Point(96, 4);
            this.UnselectAllLinkLabel.Name = "UnselectAllLinkLabel";
            this.UnselectAllLinkLabel.Size = new System.Drawing.Size(58, 13);
            this.UnselectAllLinkLabel.TabIndex = 6;
            this.UnselectAllLinkLabel.TabStop = true;
            this.UnselectAllLinkLabel.Text = "Снять все";
            this.UnselectAllLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UnselectAllLinkLabel_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(81, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "|";
            // 
            // tab_Properties
            // 
            this.tab_Properties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_Properties.Location = new System.Drawing.Point(5, 5);
            this.tab_Properties.Name = "tab_Properties";
            this.tab_Properties.SelectedTabPage = this.tab_PEOS;
            this.tab_Properties.Size = new System.Drawing.Size(824, 425);
            this.tab_Properties.TabIndex = 0;
            this.tab_Properties.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab_PEPS,
            this.tab_PEOS,
            this.tab_SWOE,
            this.tab_SEA,
            this.tab_SE,
            this.tab_EE,
            this.tab_PVEPS});
            // 
            // tab_PEPS
            // 
            this.tab_PEPS.Controls.Add(this.grid_PEPS);
            this.tab_PEPS.Name = "tab_PEPS";
            this.tab_PEPS.Padding = new System.Windows.Forms.Padding(5);
            this.tab_PEPS.Size = new System.Drawing.Size(815, 394);
            this.tab_PEPS.Text = "Рассадка участников";
            // 
            // grid_PEPS
            // 
            this.grid_PEPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_PEPS.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid_PEPS.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.grid_PEPS.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid_PEPS.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid_PEPS.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid_PEPS.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid_PEPS.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid_PEPS.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid_PEPS.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.grid_PEPS.Location = new System.Drawing.Point(5, 5);
            this.grid_PEPS.MainView = this.gridViewPEPS;
            this.grid_PEPS.Name = "grid_PEPS";
            this.grid_PEPS.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5});
            this.grid_PEPS.Size = new System.Drawing.Size(805, 384);
            this.grid_PEPS.TabIndex = 10;
            this.grid_PEPS.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPEPS,
            this.gridView13});
            // 
            // gridViewPEPS
            // 
            this.gridViewPEPS.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewPEPS.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewPEPS.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewPEPS.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewPEPS.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewPEPS.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewPEPS.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewPEPS.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewPEPS.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewPEPS.Appearance.OddRow.Options.UseImage = true;
            this.gridViewPEPS.Appearance.Row.Options.UseBackColor = true;
            this.gridViewPEPS.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewPEPS.Appearance.Row.Options.UseImage = true;
            this.gridViewPEPS.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewPEPS.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewPEPS.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewPEPS.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewPEPS.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewPEPS.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewPEPS.ColumnPanelRowHeight = 35;
            this.gridViewPEPS.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn6});
            this.gridViewPEPS.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewPEPS.DetailHeight = 390;
            this.gridViewPEPS.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewPEPS.GridControl = this.grid_PEPS;
            this.gridViewPEPS.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewPEPS.Name = "gridViewPEPS";
            this.gridViewPEPS.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPEPS.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPEPS.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewPEPS.OptionsBehavior.Editable = false;
            this.gridViewPEPS.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewPEPS.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewPEPS.OptionsCustomization.AllowGroup = false;
            this.gridViewPEPS.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewPEPS.OptionsMenu.EnableColumnMenu = false;
            this.gridViewPEPS.OptionsMenu.EnableFooterMenu = false;
            this.gridViewPEPS.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewPEPS.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewPEPS.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewPEPS.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewPEPS.OptionsView.ColumnAutoWidth = false;
            this.gridViewPEPS.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewPEPS.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewPEPS.OptionsView.RowAutoHeight = true;
            this.gridViewPEPS.OptionsView.ShowAutoFilterRow = true;
            this.gridViewPEPS.OptionsView.ShowDetailButtons = false;
            this.gridViewPEPS.OptionsView.ShowGroupPanel = false;
            this.gridViewPEPS.OptionsView.ShowIndicator = false;
            // 
            // gridColumn6
            // 
            this.gridColumn6.ColumnEdit = this.repositoryItemCheckEdit5;
            this.gridColumn6.FieldName = "Choose";
            this.gridColumn6.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn6.MaxWidth = 25;
            this.gridColumn6.MinWidth = 25;
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.FixedWidth = true;
            this.gridColumn6.OptionsColumn.ShowCaption = false;
            this.gridColumn6.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn6.OptionsFilter.AllowFilter = false;
            this.gridColumn6.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 0;
            this.gridColumn6.Width = 25;
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // grid_PVEPS
            // 
            this.grid_PVEPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_PVEPS.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid_PVEPS.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.grid_PVEPS.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid_PVEPS.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid_PVEPS.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid_PVEPS.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid_PVEPS.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid_PVEPS.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid_PVEPS.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.grid_PVEPS.Location = new System.Drawing.Point(5, 5);
            this.grid_PVEPS.MainView = this.gridViewPVEPS;
            this.grid_PVEPS.Name = "grid_PVEPS";
            this.grid_PVEPS.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5});
            this.grid_PVEPS.Size = new System.Drawing.Size(805, 364);
            this.grid_PVEPS.TabIndex = 10;
            this.grid_PVEPS.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPVEPS,
            this.gridView14});
            // 
            // gridViewPVEPS
            // 
            this.gridViewPVEPS.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewPVEPS.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewPVEPS.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewPVEPS.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewPVEPS.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewPVEPS.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewPVEPS.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewPVEPS.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewPVEPS.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewPVEPS.Appearance.OddRow.Options.UseImage = true;
            this.gridViewPVEPS.Appearance.Row.Options.UseBackColor = true;
            this.gridViewPVEPS.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewPVEPS.Appearance.Row.Options.UseImage = true;
            this.gridViewPVEPS.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewPVEPS.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewPVEPS.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewPVEPS.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewPVEPS.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewPVEPS.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewPVEPS.ColumnPanelRowHeight = 35;
            this.gridViewPVEPS.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7});
            this.gridViewPVEPS.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewPVEPS.DetailHeight = 390;
            this.gridViewPVEPS.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewPVEPS.GridControl = this.grid_PVEPS;
            this.gridViewPVEPS.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewPVEPS.Name = "gridViewPVEPS";
            this.gridViewPVEPS.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPVEPS.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPVEPS.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewPVEPS.OptionsBehavior.Editable = false;
            this.gridViewPVEPS.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewPVEPS.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewPVEPS.OptionsCustomization.AllowGroup = false;
            this.gridViewPVEPS.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewPVEPS.OptionsMenu.EnableColumnMenu = false;
            this.gridViewPVEPS.OptionsMenu.EnableFooterMenu = false;
            this.gridViewPVEPS.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewPVEPS.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewPVEPS.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewPVEPS.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewPVEPS.OptionsView.ColumnAutoWidth = false;
            this.gridViewPVEPS.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewPVEPS.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewPVEPS.OptionsView.RowAutoHeight = true;
            this.gridViewPVEPS.OptionsView.ShowAutoFilterRow = true;
            this.gridViewPVEPS.OptionsView.ShowDetailButtons = false;
            this.gridViewPVEPS.OptionsView.ShowGroupPanel = false;
            this.gridViewPVEPS.OptionsView.ShowIndicator = false;
            // 
            // gridView14
            // 
            this.gridView14.GridControl = this.grid_PVEPS;
            this.gridView14.Name = "gridView14";
            // 
            // gridView13
            // 
            this.gridView13.GridControl = this.grid_PEPS;
            this.gridView13.Name = "gridView13";
            // 
            // tab_SWOE
            // 
            this.tab_SWOE.Controls.Add(this.grid_SWOE);
            this.tab_SWOE.Controls.Add(this.panel5);
            this.tab_SWOE.Name = "tab_SWOE";
            this.tab_SWOE.Padding = new System.Windows.Forms.Padding(5);
            this.tab_SWOE.Size = new System.Drawing.Size(815, 394);
            this.tab_SWOE.Text = "Назн. работников";
            // 
            // grid_SWOE
            // 
            this.grid_SWOE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_SWOE.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid_SWOE.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.grid_SWOE.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid_SWOE.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid_SWOE.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid_SWOE.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid_SWOE.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid_SWOE.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid_SWOE.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.grid_SWOE.Location = new System.Drawing.Point(5, 5);
            this.grid_SWOE.MainView = this.gridViewSWOE;
            this.grid_SWOE.Name = "grid_SWOE";
            this.grid_SWOE.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.grid_SWOE.Size = new System.Drawing.Size(805, 364);
            this.grid_SWOE.TabIndex = 10;
            this.grid_SWOE.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSWOE,
            this.gridView7});
            // 
            // gridViewSWOE
            // 
            this.gridViewSWOE.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewSWOE.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewSWOE.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewSWOE.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewSWOE.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewSWOE.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewSWOE.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewSWOE.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewSWOE.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewSWOE.Appearance.OddRow.Options.UseImage = true;
            this.gridViewSWOE.Appearance.Row.Options.UseBackColor = true;
            this.gridViewSWOE.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewSWOE.Appearance.Row.Options.UseImage = true;
            this.gridViewSWOE.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewSWOE.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewSWOE.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewSWOE.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewSWOE.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewSWOE.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewSWOE.ColumnPanelRowHeight = 35;
            this.gridViewSWOE.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gridViewSWOE.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewSWOE.DetailHeight = 390;
            this.gridViewSWOE.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewSWOE.GridControl = this.grid_SWOE;
            this.gridViewSWOE.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewSWOE.Name = "gridViewSWOE";
            this.gridViewSWOE.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSWOE.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSWOE.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewSWOE.OptionsBehavior.Editable = false;
            this.gridViewSWOE.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewSWOE.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSWOE.OptionsCustomization.AllowGroup = false;
            this.gridViewSWOE.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewSWOE.OptionsMenu.EnableColumnMenu = false;
            this.gridViewSWOE.OptionsMenu.EnableFooterMenu = false;
            this.gridViewSWOE.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewSWOE.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewSWOE.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSWOE.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewSWOE.OptionsView.ColumnAutoWidth = false;
            this.gridViewSWOE.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewSWOE.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewSWOE.OptionsView.RowAutoHeight = true;
            this.gridViewSWOE.OptionsView.ShowAutoFilterRow = true;
            this.gridViewSWOE.OptionsView.ShowDetailButtons = false;
            this.gridViewSWOE.OptionsView.ShowGroupPanel = false;
            this.gridViewSWOE.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumn1.FieldName = "Choose";
            this.gridColumn1.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn1.MaxWidth = 25;
            this.gridColumn1.MinWidth = 25;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.OptionsColumn.ShowCaption = false;
            this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn1.OptionsFilter.AllowFilter = false;
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 25;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.grid_SWOE;
            this.gridView7.Name = "gridView7";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panelControl3);
            this.panel5.Controls.Add(this.selectionSWOEPanelControl);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(5, 369);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(805, 20);
            this.panel5.TabIndex = 9;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.linkLabel2);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl3.Location = new System.Drawing.Point(171, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(109, 20);
            this.panelControl3.TabIndex = 11;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(3, 4);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(86, 13);
            this.linkLabel2.TabIndex = 4;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Экспорт в Excel";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // selectionSWOEPanelControl
            // 
            this.selectionSWOEPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.selectionSWOEPanelControl.Controls.Add(this.linkLabel8);
            this.selectionSWOEPanelControl.Controls.Add(this.label1);
            this.selectionSWOEPanelControl.Controls.Add(this.linkLabel9);
            this.selectionSWOEPanelControl.Controls.Add(this.label4);
            this.selectionSWOEPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.selectionSWOEPanelControl.Location = new System.Drawing.Point(0, 0);
            this.selectionSWOEPanelControl.Name = "selectionSWOEPanelControl";
            this.selectionSWOEPanelControl.Size = new System.Drawing.Size(171, 20);
            this.selectionSWOEPanelControl.TabIndex = 9;
            // 
            // linkLabel8
            // 
            this.linkLabel8.AutoSize = true;
            this.linkLabel8.Location = new System.Drawing.Point(3, 4);
            this.linkLabel8.Name = "linkLabel8";
            this.linkLabel8.Size = new System.Drawing.Size(71, 13);
            this.linkLabel8.TabIndex = 5;
            this.linkLabel8.TabStop = true;
            this.linkLabel8.Text = "Выбрать все";
            this.linkLabel8.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel8_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(160, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "|";
            // 
            // linkLabel9
            // 
            this.linkLabel9.AutoSize = true;
            this.linkLabel9.Location = new System.Drawing.Point(96, 4);
            this.linkLabel9.Name = "linkLabel9";
            this.linkLabel9.Size = new System.Drawing.Size(58, 13);
            this.linkLabel9.TabIndex = 6;
            this.linkLabel9.TabStop = true;
            this.linkLabel9.Text = "Снять все";
            this.linkLabel9.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel9_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(81, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "|";
            // 
            // tab_SEA
            // 
            this.tab_SEA.Controls.Add(this.grid_SEA);
            this.tab_SEA.Controls.Add(this.panel6);
            this.tab_SEA.Name = "tab_SEA";
            this.tab_SEA.Padding = new System.Windows.Forms.Padding(5);
            this.tab_SEA.Size = new System.Drawing.Size(815, 394);
            this.tab_SEA.Text = "Назн. аудиторий";
            // 
            // grid_SEA
            // 
            this.grid_SEA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_SEA.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid_SEA.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.grid_SEA.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid_SEA.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid_SEA.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid_SEA.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid_SEA.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid_SEA.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid_SEA.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.grid_SEA.Location = new System.Drawing.Point(5, 5);
            this.grid_SEA.MainView = this.gridViewSEA;
            this.grid_SEA.Name = "grid_SEA";
            this.grid_SEA.Size = new System.Drawing.Size(805, 364);
            this.grid_SEA.TabIndex = 10;
            this.grid_SEA.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSEA,
            this.gridView9});
            // 
            // gridViewSEA
            // 
            this.gridViewSEA.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewSEA.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewSEA.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewSEA.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewSEA.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewSEA.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewSEA.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewSEA.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewSEA.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewSEA.Appearance.OddRow.Options.UseImage = true;
            this.gridViewSEA.Appearance.Row.Options.UseBackColor = true;
            this.gridViewSEA.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewSEA.Appearance.Row.Options.UseImage = true;
            this.gridViewSEA.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewSEA.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewSEA.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewSEA.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewSEA.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewSEA.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewSEA.ColumnPanelRowHeight = 35;
            this.gridViewSEA.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2});
            this.gridViewSEA.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewSEA.DetailHeight = 390;
            this.gridViewSEA.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewSEA.GridControl = this.grid_SEA;
            this.gridViewSEA.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewSEA.Name = "gridViewSEA";
            this.gridViewSEA.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSEA.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSEA.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewSEA.OptionsBehavior.Editable = false;
            this.gridViewSEA.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewSEA.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSEA.OptionsCustomization.AllowGroup = false;
            this.gridViewSEA.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewSEA.OptionsMenu.EnableColumnMenu = false;
            this.gridViewSEA.OptionsMenu.EnableFooterMenu = false;
            this.gridViewSEA.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewSEA.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewSEA.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSEA.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewSEA.OptionsView.ColumnAutoWidth = false;
            this.gridViewSEA.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewSEA.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewSEA.OptionsView.RowAutoHeight = true;
            this.gridViewSEA.OptionsView.ShowAutoFilterRow = true;
            this.gridViewSEA.OptionsView.ShowDetailButtons = false;
            this.gridViewSEA.OptionsView.ShowGroupPanel = false;
            this.gridViewSEA.OptionsView.ShowIndicator = false;
            // 
            // gridColumn2
            // 
            this.gridColumn2.ColumnEdit = this.repositoryItemCheckEdit4;
            this.gridColumn2.FieldName = "Choose";
            this.gridColumn2.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn2.MaxWidth = 25;
            this.gridColumn2.MinWidth = 25;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.FixedWidth = true;
            this.gridColumn2.OptionsColumn.ShowCaption = false;
            this.gridColumn2.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn2.OptionsFilter.AllowFilter = false;
            this.gridColumn2.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 25;
            // 
            // gridView9
            // 
            this.gridView9.GridControl = this.grid_SEA;
            this.gridView9.Name = "gridView9";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panelControl5);
            this.panel6.Controls.Add(this.selectionSEAPanelControl);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(5, 369);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(805, 20);
            this.panel6.TabIndex = 9;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.linkLabel3);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl5.Location = new System.Drawing.Point(171, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(111, 20);
            this.panelControl5.TabIndex = 11;
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(3, 4);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(86, 13);
            this.linkLabel3.TabIndex = 4;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "Экспорт в Excel";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // selectionSEAPanelControl
            // 
            this.selectionSEAPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.selectionSEAPanelControl.Controls.Add(this.linkLabel10);
            this.selectionSEAPanelControl.Controls.Add(this.label5);
            this.selectionSEAPanelControl.Controls.Add(this.linkLabel11);
            this.selectionSEAPanelControl.Controls.Add(this.label6);
            this.selectionSEAPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.selectionSEAPanelControl.Location = new System.Drawing.Point(0, 0);
            this.selectionSEAPanelControl.Name = "selectionSEAPanelControl";
            this.selectionSEAPanelControl.Size = new System.Drawing.Size(171, 20);
            this.selectionSEAPanelControl.TabIndex = 10;
            // 
            // linkLabel10
            // 
            this.linkLabel10.AutoSize = true;
            this.linkLabel10.Location = new System.Drawing.Point(3, 4);
            this.linkLabel10.Name = "linkLabel10";
            this.linkLabel10.Size = new System.Drawing.Size(71, 13);
            this.linkLabel10.TabIndex = 5;
            this.linkLabel10.TabStop = true;
            this.linkLabel10.Text = "Выбрать все";
            this.linkLabel10.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel10_LinkClicked);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(160, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "|";
            // 
            // linkLabel11
            // 
            this.linkLabel11.AutoSize = true;
            this.linkLabel11.Location = new System.Drawing.Point(96, 4);
            this.linkLabel11.Name = "linkLabel11";
            this.linkLabel11.Size = new System.Drawing.Size(58, 13);
            this.linkLabel11.TabIndex = 6;
            this.linkLabel11.TabStop = true;
            this.linkLabel11.Text = "Снять все";
            this.linkLabel11.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel11_LinkClicked);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(81, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "|";
            // 
            // tab_SE
            // 
            this.tab_SE.Controls.Add(this.grid_SE);
            this.tab_SE.Controls.Add(this.panel7);
            this.tab_SE.Name = "tab_SE";
            this.tab_SE.Padding = new System.Windows.Forms.Padding(5);
            this.tab_SE.Size = new System.Drawing.Size(815, 394);
            this.tab_SE.Text = "Назн. ППЭ";
            // 
            // grid_SE
            // 
            this.grid_SE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_SE.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid_SE.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.grid_SE.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid_SE.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid_SE.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid_SE.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid_SE.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid_SE.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid_SE.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.grid_SE.Location = new System.Drawing.Point(5, 5);
            this.grid_SE.MainView = this.gridViewSE;
            this.grid_SE.Name = "grid_SE";
            this.grid_SE.Size = new System.Drawing.Size(805, 364);
            this.grid_SE.TabIndex = 12;
            this.grid_SE.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSE,
            this.gridView8});
            // 
            // gridViewSE
            // 
            this.gridViewSE.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewSE.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewSE.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewSE.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewSE.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewSE.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewSE.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewSE.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewSE.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewSE.Appearance.OddRow.Options.UseImage = true;
            this.gridViewSE.Appearance.Row.Options.UseBackColor = true;
            this.gridViewSE.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewSE.Appearance.Row.Options.UseImage = true;
            this.gridViewSE.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewSE.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewSE.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewSE.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewSE.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewSE.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewSE.ColumnPanelRowHeight = 35;
            this.gridViewSE.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3});
            this.gridViewSE.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewSE.DetailHeight = 390;
            this.gridViewSE.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewSE.GridControl = this.grid_SE;
            this.gridViewSE.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewSE.Name = "gridViewSE";
            this.gridViewSE.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSE.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSE.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewSE.OptionsBehavior.Editable = false;
            this.gridViewSE.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewSE.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSE.OptionsCustomization.AllowGroup = false;
            this.gridViewSE.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewSE.OptionsMenu.EnableColumnMenu = false;
            this.gridViewSE.OptionsMenu.EnableFooterMenu = false;
            this.gridViewSE.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewSE.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewSE.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSE.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewSE.OptionsView.ColumnAutoWidth = false;
            this.gridViewSE.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewSE.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewSE.OptionsView.RowAutoHeight = true;
            this.gridViewSE.OptionsView.ShowAutoFilterRow = true;
            this.gridViewSE.OptionsView.ShowDetailButtons = false;
            this.gridViewSE.OptionsView.ShowGroupPanel = false;
            this.gridViewSE.OptionsView.ShowIndicator = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.ColumnEdit = this.repositoryItemCheckEdit4;
            this.gridColumn3.FieldName = "Choose";
            this.gridColumn3.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn3.MaxWidth = 25;
            this.gridColumn3.MinWidth = 25;
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.OptionsColumn.ShowCaption = false;
            this.gridColumn3.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            this.gridColumn3.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 25;
            // 
            // gridView8
            // 
            this.gridView8.GridControl = this.grid_SE;
            this.gridView8.Name = "gridView8";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panelControl7);
            this.panel7.Controls.Add(this.selectionSEPanelControl);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(5, 369);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(805, 20);
            this.panel7.TabIndex = 11;
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.linkLabel4);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl7.Location = new System.Drawing.Point(171, 0);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(111, 20);
            this.panelControl7.TabIndex = 12;
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new System.Drawing.Point(3, 4);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(86, 13);
            this.linkLabel4.TabIndex = 4;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "Экспорт в Excel";
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // selectionSEPanelControl
            // 
            this.selectionSEPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.selectionSEPanelControl.Controls.Add(this.linkLabel12);
            this.selectionSEPanelControl.Controls.Add(this.label7);
            this.selectionSEPanelControl.Controls.Add(this.linkLabel13);
            this.selectionSEPanelControl.Controls.Add(this.label8);
            this.selectionSEPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.selectionSEPanelControl.Location = new System.Drawing.Point(0, 0);
            this.selectionSEPanelControl.Name = "selectionSEPanelControl";
            this.selectionSEPanelControl.Size = new System.Drawing.Size(171, 20);
            this.selectionSEPanelControl.TabIndex = 11;
            // 
            // linkLabel12
            // 
            this.linkLabel12.AutoSize = true;
            this.linkLabel12.Location = new System.Drawing.Point(3, 4);
            this.linkLabel12.Name = "linkLabel12";
            this.linkLabel12.Size = new System.Drawing.Size(71, 13);
            this.linkLabel12.TabIndex = 5;
            this.linkLabel12.TabStop = true;
            this.linkLabel12.Text = "Выбрать все";
            this.linkLabel12.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel12_LinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(160, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "|";
            // 
            // linkLabel13
            // 
            this.linkLabel13.AutoSize = true;
            this.linkLabel13.Location = new System.Drawing.Point(96, 4);
            this.linkLabel13.Name = "linkLabel13";
            this.linkLabel13.Size = new System.Drawing.Size(58, 13);
            this.linkLabel13.TabIndex = 6;
            this.linkLabel13.TabStop = true;
            this.linkLabel13.Text = "Снять все";
            this.linkLabel13.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel13_LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(81, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "|";
            // 
            // tab_EE
            // 
            this.tab_EE.Controls.Add(this.grid_EE);
            this.tab_EE.Controls.Add(this.panel8);
            this.tab_EE.Name = "tab_EE";
            this.tab_EE.Padding = new System.Windows.Forms.Padding(5);
            this.tab_EE.Size = new System.Drawing.Size(815, 394);
            this.tab_EE.Text = "Назн. экспертов";
            // 
            // grid_EE
            // 
            this.grid_EE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_EE.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.grid_EE.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.grid_EE.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.grid_EE.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grid_EE.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.grid_EE.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grid_EE.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grid_EE.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.grid_EE.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.grid_EE.Location = new System.Drawing.Point(5, 5);
            this.grid_EE.MainView = this.gridViewEE;
            this.grid_EE.Name = "grid_EE";
            this.grid_EE.Size = new System.Drawing.Size(805, 364);
            this.grid_EE.TabIndex = 14;
            this.grid_EE.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEE,
            this.gridView10});
            // 
            // gridViewEE
            // 
            this.gridViewEE.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewEE.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewEE.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewEE.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewEE.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewEE.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewEE.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewEE.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewEE.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewEE.Appearance.OddRow.Options.UseImage = true;
            this.gridViewEE.Appearance.Row.Options.UseBackColor = true;
            this.gridViewEE.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewEE.Appearance.Row.Options.UseImage = true;
            this.gridViewEE.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewEE.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewEE.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewEE.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewEE.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewEE.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewEE.ColumnPanelRowHeight = 35;
            this.gridViewEE.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4});
            this.gridViewEE.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewEE.DetailHeight = 390;
            this.gridViewEE.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewEE.GridControl = this.grid_EE;
            this.gridViewEE.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewEE.Name = "gridViewEE";
            this.gridViewEE.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewEE.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewEE.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewEE.OptionsBehavior.Editable = false;
            this.gridViewEE.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewEE.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewEE.OptionsCustomization.AllowGroup = false;
            this.gridViewEE.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewEE.OptionsMenu.EnableColumnMenu = false;
            this.gridViewEE.OptionsMenu.EnableFooterMenu = false;
            this.gridViewEE.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewEE.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewEE.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewEE.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewEE.OptionsView.ColumnAutoWidth = false;
            this.gridViewEE.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewEE.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewEE.OptionsView.RowAutoHeight = true;
            this.gridViewEE.OptionsView.ShowAutoFilterRow = true;
            this.gridViewEE.OptionsView.ShowDetailButtons = false;
            this.gridViewEE.OptionsView.ShowGroupPanel = false;
            this.gridViewEE.OptionsView.ShowIndicator = false;
            // 
            // gridColumn4
            // 
            this.gridColumn4.ColumnEdit = this.repositoryItemCheckEdit4;
            this.gridColumn4.FieldName = "Choose";
            this.gridColumn4.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn4.MaxWidth = 25;
            this.gridColumn4.MinWidth = 25;
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.FixedWidth = true;
            this.gridColumn4.OptionsColumn.ShowCaption = false;
            this.gridColumn4.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn4.OptionsFilter.AllowFilter = false;
            this.gridColumn4.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            this.gridColumn4.Width = 25;
            // 
            // gridView10
            // 
            this.gridView10.GridControl = this.grid_EE;
            this.gridView10.Name = "gridView10";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.panelControl8);
            this.panel8.Controls.Add(this.selectionEEPanelControl);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(5, 369);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(805, 20);
            this.panel8.TabIndex = 13;
            // 
            // panelControl8
            // 
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.linkLabel5);
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl8.Location = new System.Drawing.Point(171, 0);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(111, 20);
            this.panelControl8.TabIndex = 14;
            // 
            // linkLabel5
            // 
            this.linkLabel5.AutoSize = true;
            this.linkLabel5.Location = new System.Drawing.Point(3, 4);
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Size = new System.Drawing.Size(86, 13);
            this.linkLabel5.TabIndex = 4;
            this.linkLabel5.TabStop = true;
            this.linkLabel5.Text = "Экспорт в Excel";
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // selectionEEPanelControl
            // 
            this.selectionEEPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.selectionEEPanelControl.Controls.Add(this.linkLabel15);
            this.selectionEEPanelControl.Controls.Add(this.label9);
            this.selectionEEPanelControl.Controls.Add(this.linkLabel16);
            this.selectionEEPanelControl.Controls.Add(this.label10);
            this.selectionEEPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.selectionEEPanelControl.Location = new System.Drawing.Point(0, 0);
            this.selectionEEPanelControl.Name = "selectionEEPanelControl";
            this.selectionEEPanelControl.Size = new System.Drawing.Size(171, 20);
            this.selectionEEPanelControl.TabIndex = 13;
            // 
            // linkLabel15
            // 
            this.linkLabel15.AutoSize = true;
            this.linkLabel15.Location = new System.Drawing.Point(3, 4);
            this.linkLabel15.Name = "linkLabel15";
            this.linkLabel15.Size = new System.Drawing.Size(71, 13);
            this.linkLabel15.TabIndex = 5;
            this.linkLabel15.TabStop = true;
            this.linkLabel15.Text = "Выбрать все";
            this.linkLabel15.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel15_LinkClicked);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(160, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "|";
            // 
            // linkLabel16
            // 
            this.linkLabel16.AutoSize = true;
            this.linkLabel16.Location = new System.Drawing.Point(96, 4);
            this.linkLabel16.Name = "linkLabel16";
            this.linkLabel16.Size = new System.Drawing.Size(58, 13);
            this.linkLabel16.TabIndex = 6;
            this.linkLabel16.TabStop = true;
            this.linkLabel16.Text = "Снять все";
            this.linkLabel16.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel16_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(81, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "|";
            // 
            // tab_PVEPS
            // 
            this.tab_PVEPS.Controls.Add(this.grid_PVEPS);
            this.tab_PVEPS.Controls.Add(this.panel10);
            this.tab_PVEPS.Name = "tab_PVEPS";
            this.tab_PVEPS.Padding = new System.Windows.Forms.Padding(5);
            this.tab_PVEPS.Size = new System.Drawing.Size(815, 394);
            this.tab_PVEPS.Text = "Устная рассадка участников";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.panelControl10);
            this.panel10.Controls.Add(this.selectionPEPSPanelControl);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel10.Location = new System.Drawing.Point(5, 369);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(805, 20);
            this.panel10.TabIndex = 9;
            // 
            // panelControl10
            // 
            this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl10.Controls.Add(this.linkLabel7);
            this.panelControl10.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl10.Location = new System.Drawing.Point(171, 0);
            this.panelControl10.Name = "panelControl10";
            this.panelControl10.Size = new System.Drawing.Size(111, 20);
            this.panelControl10.TabIndex = 16;
            // 
            // linkLabel7
            // 
            this.linkLabel7.AutoSize = true;
            this.linkLabel7.Location = new System.Drawing.Point(3, 4);
            this.linkLabel7.Name = "linkLabel7";
            this.linkLabel7.Size = new System.Drawing.Size(86, 13);
            this.linkLabel7.TabIndex = 4;
            this.linkLabel7.TabStop = true;
            this.linkLabel7.Text = "Экспорт в Excel";
            this.linkLabel7.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel7_LinkClicked);
            // 
            // selectionPEPSPanelControl
            // 
            this.selectionPEPSPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.selectionPEPSPanelControl.Controls.Add(this.linkLabel17);
            this.selectionPEPSPanelControl.Controls.Add(this.label11);
            this.selectionPEPSPanelControl.Controls.Add(this.linkLabel18);
            this.selectionPEPSPanelControl.Controls.Add(this.label12);
            this.selectionPEPSPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.selectionPEPSPanelControl.Location = new System.Drawing.Point(0, 0);
            this.selectionPEPSPanelControl.Name = "selectionPEPSPanelControl";
            this.selectionPEPSPanelControl.Size = new System.Drawing.Size(171, 20);
            this.selectionPEPSPanelControl.TabIndex = 15;
            // 
            // linkLabel17
            // 
            this.linkLabel17.AutoSize = true;
            this.linkLabel17.Location = new System.Drawing.Point(3, 4);
            this.linkLabel17.Name = "linkLabel17";
            this.linkLabel17.Size = new System.Drawing.Size(71, 13);
            this.linkLabel17.TabIndex = 5;
            this.linkLabel17.TabStop = true;
            this.linkLabel17.Text = "Выбрать все";
            this.linkLabel17.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel17_LinkClicked);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(160, 4);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(11, 13);
            this.label11.TabIndex = 13;
            this.label11.Text = "|";
            // 
            // linkLabel18
            // 
            this.linkLabel18.AutoSize = true;
            this.linkLabel18.Location = new System.Drawing.Point(96, 4);
            this.linkLabel18.Name = "linkLabel18";
            this.linkLabel18.Size = new System.Drawing.Size(58, 13);
            this.linkLabel18.TabIndex = 6;
            this.linkLabel18.TabStop = true;
            this.linkLabel18.Text = "Снять все";
            this.linkLabel18.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel18_LinkClicked);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(81, 4);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(11, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "|";
            // 
            // gridColumn7
            // 
            this.gridColumn7.ColumnEdit = this.repositoryItemCheckEdit5;
            this.gridColumn7.FieldName = "Choose";
            this.gridColumn7.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn7.MaxWidth = 25;
            this.gridColumn7.MinWidth = 25;
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.FixedWidth = true;
            this.gridColumn7.OptionsColumn.ShowCaption = false;
            this.gridColumn7.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn7.OptionsFilter.AllowFilter = false;
            this.gridColumn7.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 0;
            this.gridColumn7.Width = 25;
            // 
            // repositoryItemCheckEdit6
            // 
            this.repositoryItemCheckEdit6.AutoHeight = false;
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gridControl1.Location = new System.Drawing.Point(5, 5);
            this.gridControl1.MainView = this.gridView5;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3});
            this.gridControl1.Size = new System.Drawing.Size(805, 364);
            this.gridControl1.TabIndex = 8;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView5,
            this.gridView11});
            // 
            // gridView5
            // 
            this.gridView5.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridView5.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridView5.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridView5.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView5.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridView5.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridView5.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridView5.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView5.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridView5.Appearance.OddRow.Options.UseImage = true;
            this.gridView5.Appearance.Row.Options.UseBackColor = true;
            this.gridView5.Appearance.Row.Options.UseBorderColor = true;
            this.gridView5.Appearance.Row.Options.UseImage = true;
            this.gridView5.Appearance.Row.Options.UseTextOptions = true;
            this.gridView5.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridView5.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridView5.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridView5.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView5.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridView5.ColumnPanelRowHeight = 35;
            this.gridView5.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5});
            this.gridView5.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridView5.DetailHeight = 390;
            this.gridView5.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView5.GridControl = this.gridControl1;
            this.gridView5.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView5.Name = "gridView5";
            this.gridView5.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView5.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView5.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridView5.OptionsBehavior.Editable = false;
            this.gridView5.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridView5.OptionsCustomization.AllowColumnMoving = false;
            this.gridView5.OptionsCustomization.AllowGroup = false;
            this.gridView5.OptionsDetail.EnableMasterViewMode = false;
            this.gridView5.OptionsMenu.EnableColumnMenu = false;
            this.gridView5.OptionsMenu.EnableFooterMenu = false;
            this.gridView5.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView5.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView5.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView5.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridView5.OptionsView.ColumnAutoWidth = false;
            this.gridView5.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView5.OptionsView.EnableAppearanceOddRow = true;
            this.gridView5.OptionsView.RowAutoHeight = true;
            this.gridView5.OptionsView.ShowAutoFilterRow = true;
            this.gridView5.OptionsView.ShowDetailButtons = false;
            this.gridView5.OptionsView.ShowGroupPanel = false;
            this.gridView5.OptionsView.ShowIndicator = false;
            // 
            // gridColumn5
            // 
            this.gridColumn5.ColumnEdit = this.repositoryItemCheckEdit3;
            this.gridColumn5.FieldName = "Choose";
            this.gridColumn5.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn5.MaxWidth = 25;
            this.gridColumn5.MinWidth = 25;
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.FixedWidth = true;
            this.gridColumn5.OptionsColumn.ShowCaption = false;
            this.gridColumn5.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn5.OptionsFilter.AllowFilter = false;
            this.gridColumn5.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            this.gridColumn5.Width = 25;
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // gridView11
            // 
            this.gridView11.GridControl = this.gridControl1;
            this.gridView11.Name = "gridView11";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.linkLabel6);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(5, 369);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(805, 20);
            this.panel9.TabIndex = 7;
            // 
            // linkLabel6
            // 
            this.linkLabel6.AutoSize = true;
            this.linkLabel6.Location = new System.Drawing.Point(5, 3);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Size = new System.Drawing.Size(87, 13);
            this.linkLabel6.TabIndex = 4;
            this.linkLabel6.TabStop = true;
            this.linkLabel6.Text = "Экспорт в Excel";
            // 
            // ImportObjectsTabbedViewDialog
            // 
            this.AcceptButton = this.btn_Save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(834, 473);
            this.Controls.Add(this.tab_Properties);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(800, 300);
            this.Name = "ImportObjectsTabbedViewDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Просмотр экземпляров объектов";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            this.tab_PEOS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_PEOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPEOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionPEOSPanelControl)).EndInit();
            this.selectionPEOSPanelControl.ResumeLayout(false);
            this.selectionPEOSPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_Properties)).EndInit();
            this.tab_Properties.ResumeLayout(false);
            this.tab_PEPS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_PEPS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPEPS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_PVEPS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPVEPS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
            this.tab_SWOE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_SWOE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSWOE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionSWOEPanelControl)).EndInit();
            this.selectionSWOEPanelControl.ResumeLayout(false);
            this.selectionSWOEPanelControl.PerformLayout();
            this.tab_SEA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_SEA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSEA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionSEAPanelControl)).EndInit();
            this.selectionSEAPanelControl.ResumeLayout(false);
            this.selectionSEAPanelControl.PerformLayout();
            this.tab_SE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_SE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionSEPanelControl)).EndInit();
            this.selectionSEPanelControl.ResumeLayout(false);
            this.selectionSEPanelControl.PerformLayout();
            this.tab_EE.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_EE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            this.panelControl8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionEEPanelControl)).EndInit();
            this.selectionEEPanelControl.ResumeLayout(false);
            this.selectionEEPanelControl.PerformLayout();
            this.tab_PVEPS.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            this.panelControl10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectionPEPSPanelControl)).EndInit();
            this.selectionPEPSPanelControl.ResumeLayout(false);
            this.selectionPEPSPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Hidden by default in the designer and shown only when Params enables choosing; its OK
        /// dialog result closes the form, after which a caller reads the selection properties.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btn_Save;
        /// <summary>
        /// Also the form's CancelButton, so Escape ends the dialog through it as well as a click.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btn_Cancel;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraTab.XtraTabPage tab_PEOS;
        /// <summary>
        /// Holds the seven pages that ShowHideTab hides or shows by setting PageVisible.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tab_Properties;
        private DevExpress.XtraTab.XtraTabPage tab_SWOE;
        private DevExpress.XtraTab.XtraTabPage tab_SEA;
        private DevExpress.XtraGrid.GridControl grid_PEOS;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPEOS;
        private DevExpress.XtraGrid.Columns.GridColumn FChoose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraGrid.GridControl grid_SWOE;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSWOE;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private DevExpress.XtraGrid.GridControl grid_SEA;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSEA;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraTab.XtraTabPage tab_SE;
        private DevExpress.XtraGrid.GridControl grid_SE;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSE;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private DevExpress.XtraTab.XtraTabPage tab_EE;
        private DevExpress.XtraGrid.GridControl grid_EE;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewEE;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.LinkLabel linkLabel5;
        private DevExpress.XtraTab.XtraTabPage tab_PEPS;
        private DevExpress.XtraTab.XtraTabPage tab_PVEPS;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.LinkLabel linkLabel6;
        private DevExpress.XtraGrid.GridControl grid_PEPS;
        private DevExpress.XtraGrid.GridControl grid_PVEPS;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPEPS;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPVEPS;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView14;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.LinkLabel linkLabel7;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl selectionPEOSPanelControl;
        private System.Windows.Forms.LinkLabel selectAllLinkLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel UnselectAllLinkLabel;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl selectionSWOEPanelControl;
        private System.Windows.Forms.LinkLabel linkLabel8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabel9;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl selectionSEAPanelControl;
        private System.Windows.Forms.LinkLabel linkLabel10;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel linkLabel11;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.PanelControl selectionSEPanelControl;
        private System.Windows.Forms.LinkLabel linkLabel12;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.LinkLabel linkLabel13;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.PanelControl selectionEEPanelControl;
        private System.Windows.Forms.LinkLabel linkLabel15;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel linkLabel16;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        /// <summary>
        /// Despite its name, this panel is on the PVEPS tab and holds linkLabel17 and linkLabel18,
        /// which select or clear PVEPS rows.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl selectionPEPSPanelControl;
        private System.Windows.Forms.LinkLabel linkLabel17;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.LinkLabel linkLabel18;
        private System.Windows.Forms.Label label12;
    }
}
