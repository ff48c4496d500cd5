/*
 * Base user control for reference cards that ties a grid, a button panel and a tab control to
 * presenter-facing events. A subclass passes its controls to SetupControls, which must run before
 * the Load event, because the Load handler subscribes grid and button events only when HasGrid and
 * HasButtonPanel are already true. Clicks, grid actions and keyboard shortcuts all go through the
 * same handlers, which check rights and the current mode before raising OnAdd, OnEdit, OnDelete
 * and the other events. SwitchToMode stores the mode, swaps the Save/Cancel buttons for the
 * Add/Edit/Delete buttons and then enables report, history and similar buttons by mode and row
 * count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using RBD.Client.Common.Enums;
using RBD.Client.Services.Reporting;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.MVP;
using RBD.Client.MVP;
using RBD.Client.Forms.Dialogs.History;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Базовый класс для всех Справочных форм в системе.
    /// </summary>
    public partial class UserControlSbor : UserControlSaveSettings, IViewSbor, IControlMode, IShowMessage, IFilterControl, ITabPageControl, IContentToolbarDispatcher
    {
        /// <summary>
        /// These events start with an empty delegate, so they can be raised without a null check.
        /// ClearFilter and OnShowFilter further down are not set up this way and are tested for
        /// null before they are raised.
        /// </summary>
        public event EventHandler OnAdd = delegate { };
        public event EventHandler OnEdit = delegate { };
        public event EventHandler OnSave = delegate { };
        public event EventHandler OnDelete = delegate { };
        public event EventHandler OnCancel = delegate { };
        public event EventHandler OnSelectedRowChange = delegate { };
        public event EventHandler OnPopulateInfo = delegate { };
        public event EventHandler OnPopulateInfoAllPages = delegate { };
        public event EventHandler OnClearCache = delegate { };
        public event EventHandler<ResultEventArgs> OnRowFocusLost = delegate { };

        /// <summary>
        /// Set only by SetButtons. A null value means the control has no button panel, which
        /// HasButtonPanel reports, and every method that touches the panel checks that first.
        /// </summary>
        protected CardButtonsControl Buttons { get; private set; }

        /// <summary>
        /// Backing fields for the rights properties. Their setters also push each value into the
        /// matching button's enabled state.
        /// </summary>
        private bool _allowView;
        private bool _allowCreate;
        private bool _allowUpdate;
        private bool _allowDelete;

        /// <summary>
        /// Grid and button wiring waits until Load, so a subclass constructor can call
        /// SetupControls first.
        /// </summary>
        protected UserControlSbor()
        {
            Load += UserControlSborLoad;
        }

        /// <summary>
        /// Assigned by SetTabControl. It stays null when no tab control was passed, and
        /// AvailableTabPages and GetSelectedTabPage return empty or -1 in that case.
        /// </summary>
        private XtraTabControl _tabControl;

        #region MVP View

        /// <summary>
        /// Explicit IView member that forwards to the control's own Enabled property.
        /// </summary>
        bool IView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        /// <summary>
        /// Forwards IView.Load to the control's Load event, so presenters that subscribe through
        /// the interface get the same event as UserControlSborLoad.
        /// </summary>
        event EventHandler IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }

        #endregion

        #region Common

        private void UserControlSborLoad(object sender, EventArgs args)
        {
            if (HasGrid) SetupGridControl();
            if (HasButtonPanel) SetupButtonPanel();
        }

        /// <summary>
        /// Grid add/edit/delete actions go to the same handlers as the panel buttons, so the rights
        /// and mode checks in Add_Click, Edit_Click and Delete_Click apply to both.
        /// </summary>
        private void SetupGridControl()
        {
            GridController.OnAdd += Add_Click;
            GridController.OnEdit += Edit_Click;
            GridController.OnDelete += Delete_Click;
            GridController.OnRowChanged += OnRowChangedHandler;
            GridController.OnFocusLost += GridController_OnFocusLost;
        }

        /// <summary>
        /// Clears any grid filter string when the control is initialized. It does nothing when
        /// there is no grid.
        /// </summary>
        public virtual void Initialize()
        {
            if (HasGrid)
            {
                GridView.ActiveFilterString = string.Empty;
            }
        }
        #endregion

        #region MVP Link

        /// <summary>
        /// Raises the event again with this control as sender and empty arguments, so subscribers
        /// never see the grid controller or its arguments.
        /// </summary>
        protected void OnRowChangedHandler(object sender, EventArgs e)
        {
            OnSelectedRowChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Passes the same ResultEventArgs instance on, so a subscriber's changes to it reach the
        /// grid controller that raised it.
        /// </summary>
        protected void GridController_OnFocusLost(object sender, ResultEventArgs e)
        {
            OnRowFocusLost(this, e);
        }

        #endregion

        #region Navigation Panel

        /// <summary>
        /// Routes every panel button to its handler and attaches the button context menu to the tab
        /// control saved by SetupControls.
        /// </summary>
        private void SetupButtonPanel()
        {
            Buttons.OnAddClick += Add_Click;
            Buttons.OnEditClick += Edit_Click;
            Buttons.OnSaveClick += Save_Click;
            Buttons.OnCancelClick += Cancel_Click;
            Buttons.OnDeleteClick += Delete_Click;
            Buttons.OnReportClick += Report_Click;
            Buttons.OnHistoryClick += Buttons_OnHistoryClick;
            Buttons.JoinContextMenu(_tabControl);
        }

        /// <summary>
        /// Clears the toolbar group and then registers this control's actions. Print and Excel
        /// export are registered only when there is a grid. The export file name is the parent
        /// form's caption with colons replaced, so "Experts: list" becomes "Experts_ list".
        /// </summary>
        public virtual void SubscribeToEvents()
        {
            Toolbar.ClearGroup();
            Toolbar.SetAction(ContentToolbarActions.FontPlus, (o, e) => SetFontSize(true));
            Toolbar.SetAction(ContentToolbarActions.FontMinus, (o, e) => SetFontSize(false));
            Toolbar.SetAction(ContentToolbarActions.FontDefault, (o, e) => BreakGridViewSettingsToDefaults());
            if (HasGrid)
            {
                Toolbar.SetAction(ContentToolbarActions.Print, (o, e) => GridControl.ShowPrintPreview());
                Toolbar.SetAction(ContentToolbarActions.ExportExcel,
                                  (o, e) =>
                                  new ReportingService().ExportGrDtoBaseExcel(GridControl,
                                                                              ParentForm.Text.Replace(':', '_')));
            }
        }

        public GridViewController GridController { get; set; }

        /// <summary>
        /// Null when there is no grid. IsRowSelected, history, report printing and the context menu
        /// all rely on this value.
        /// </summary>
        public virtual object SelectedObject
        {
            get { return HasGrid ? GridController.FocusedRow : null; }
        }

        public virtual bool IsRowSelected
        {
            get { return SelectedObject != null; }
        }

        #endregion

        #region IRbdControl

        /// <summary>
        /// Changed only through SwitchToMode. Until the first call it holds the enum's default
        /// value.
        /// </summary>
        public ControlMode CurrentMode { get; private set; }

        #endregion

        #region MVP control

        /// <summary>
        /// Lets the panel set itself up against this control, and rebuilds the additional-actions
        /// list each time the panel is about to show that menu.
        /// </summary>
        private void SetButtons(CardButtonsControl buttons)
        {
            Buttons = buttons;
            Buttons.Setup(this);
            Buttons.ShowAdditionalMenu += RefreshContextMenuItems;
        }

        /// <summary>
        /// Compares exact runtime types, so a subclass of T is not found. Only the first match is
        /// returned.
        /// </summary>
        private T FindControl<T>(IEnumerable<Control> controls) where T : class
        {
            return controls.FirstOrDefault(x => x.GetType() == typeof(T)) as T;
        }

        /// <summary>
        /// Each kind of control is optional. If the grid's DefaultView is not a GridView, the
        /// controller is built around null, which is why SetSource tests GridController.Grid.
        /// </summary>
        protected void SetupControls(params Control[] controls)
        {
            XtraTabControl tabControl = FindControl<XtraTabControl>(controls);
            if (tabControl != null) SetTabControl(tabControl);
            GridControl gridControl = FindControl<GridControl>(controls);
            if (gridControl != null) SetGridView(gridControl.DefaultView as GridView);
            CardButtonsControl buttons = FindControl<CardButtonsControl>(controls);
            if (buttons != null) SetButtons(buttons);
        }

        /// <summary>
        /// A tooltip helper is created for every page and not kept. Switching pages raises
        /// OnPopulateInfo, so the presenter can load the data for the newly shown page.
        /// </summary>
        private void SetTabControl(XtraTabControl tabControl)
        {
            _tabControl = tabControl;
            _tabControl.SetForeColors();
            foreach (XtraTabPage xtraTabPage in _tabControl.TabPages)
            {
                new UserControlToolTipHelper(xtraTabPage);
            }
            _tabControl.SelectedPageChanged += (s, e) => PopulateInfo();
        }

        /// <summary>
        /// GridController must be assigned before GridControl is read, because that property
        /// reaches the grid through the controller.
        /// </summary>
        private void SetGridView(GridView grid)
        {
            GridController = new GridViewController(grid);
            if (GridControl.ContextMenuStrip != null)
            {
                GridControl.ContextMenuStrip.Opening += RefreshContextMenuItems;
            }
        }

        public virtual void ReturnPreviousFocusedRow()
        {
            if (HasGrid)
            {
                GridController.ReturnPreviousFocusedRow();
            }
        }

        /// <summary>
        /// Reads through GridController, so it and GridControl require HasGrid to be true.
        /// </summary>
        public GridView GridView
        {
            get
            {
                return GridController.Grid;
            }
        }

        public GridControl GridControl
        {
            get
            {
                return GridView.GridControl;
            }
        }

        protected void PopulateInfo()
        {
            OnPopulateInfo(this, EventArgs.Empty);
        }

        protected void PopulateInfoAllPages()
        {
            OnPopulateInfoAllPages(this, EventArgs.Empty);
        }

        /// <summary>
        /// Очистка кэша на сервере 
        /// </summary>
        protected void ClearCache()
        {
            OnClearCache(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the cache clear before the populate event, so the reload does not run against a
        /// cache that is about to be cleared.
        /// </summary>
        protected void ClearCacheAndPopulateInfo()
        {
            OnClearCache(this, EventArgs.Empty);
            OnPopulateInfo(this, EventArgs.Empty);
        }

        #endregion

        #region Rigths

        /// <summary>
        /// Besides storing the right, this hides or shows the whole control.
        /// </summary>
        public virtual bool AllowView
        {
            get { return _allowView; }
            set
            {
                _allowView = value;
                Visible = value;
            }
        }

        public virtual bool AllowCreate
        {
            get { return _allowCreate; }
            set
            {
                _allowCreate = value;
                if (HasButtonPanel) Buttons.AddEnabled = value;
            }
        }

        /// <summary>
        /// The getter returns the same field as AllowUpdate. The setter only ORs into AllowUpdate,
        /// so true grants editing and false never revokes it. For example, with AllowUpdate false,
        /// setting this to true makes AllowUpdate true and enables the Edit button.
        /// </summary>
        public virtual bool AllowUpdateExceptCode
        {
            get { return _allowUpdate; }
            set { AllowUpdate |= value; }
        }

        public virtual bool AllowUpdate
        {
            get { return _allowUpdate; }
            set
            {
                _allowUpdate = value;
                if (HasButtonPanel) Buttons.EditEnabled = value;
            }
        }

        public virtual bool AllowDelete
        {
            get { return _allowDelete; }
            set
            {
                _allowDelete = value;
                if (HasButtonPanel) Buttons.DeleteEnabled = value;
            }
        }

        #endregion

        #region States View/Additing/Editing

        private bool HasButtonPanel
        {
            get { return Buttons != null; }
        }

        protected bool HasGrid
        {
            get { return GridController != null; }
        }

        /// <summary>
        /// An active column filter is cleared before OnAdd is raised. Without the create right,
        /// nothing happens.
        /// </summary>
        protected void Add_Click(object sender, EventArgs e)
        {
            if (AllowCreate)
            {
                if (HasGrid && !string.IsNullOrEmpty(GridView.ActiveFilterString))
                {
                    GridView.ClearColumnsFilter();
                }
                OnAdd(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Editing starts only from View mode, so a second Edit during Add or Edit is ignored.
        /// </summary>
        protected virtual void Edit_Click(object sender, EventArgs e)
        {
            if (IsViewMode && (AllowUpdate || AllowUpdateExceptCode))
            {
                OnEdit(this, EventArgs.Empty);
            }
        }

        public void SetSource<T>(RbdBinding<T> source) where T : class, IGuidKey
        {
            SetSource(source, null);
        }

        /// <summary>
        /// rowId is handed on to the grid controller unchanged. The one-argument overload passes
        /// null. Nothing happens without a grid or grid view.
        /// </summary>
        public virtual void SetSource<T>(RbdBinding<T> source, Guid? rowId) where T : class, IGuidKey
        {

            if (HasGrid && GridController.Grid != null)
            {
                GridController.SetSource(source, rowId);
            }
        }

        public virtual RbdBinding<T> GetSource<T>() where T : class, IGuidKey
        {
            return HasGrid ? GridController.GetSource<T>() : null;
        }

        public virtual void AddNewRow<T>(T row) where T : IGuidKey
        {
            if (HasGrid) GridController.AddRow(row);
        }

        /// <summary>
        /// Raises OnSave with no mode or rights check. The Ctrl+S shortcut adds its own mode check
        /// before calling this.
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {
            OnSave(this, EventArgs.Empty);
        }

        protected virtual void Delete_Click(object sender, EventArgs e)
        {
            if (AllowDelete)
            {
                OnDelete(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Throws away pending changes to the current row. In Add mode it also removes the focused
        /// row, which is the unsaved new one.
        /// </summary>
        public void CancelEdit()
        {
            if (HasGrid)
            {
                GridController.CancelUpdateCurrentRow();
            }
            if (IsNewMode)
            {
                DeleteFocusedRow();
            }
        }

        public virtual void DeleteFocusedRow()
        {
            GridController.DeleteFocusedRow();
        }

        protected virtual void Cancel_Click(object sender, EventArgs e)
        {
            OnCancel(this, EventArgs.Empty);
        }

        protected virtual void Report_Click(object sender, EventArgs e)
        {
            OnPrintCardReport();
        }

        /// <summary>
        /// Returns when no row is selected. Every report gets the row as data source "obj". Station
        /// workers also get "subj", their distinct specialization names taken in subject code
        /// order, and "stations", the code and name of stations where their worker type is Member.
        /// Experts get only "subj".
        /// </summary>
        protected virtual void OnPrintCardReport()
        {
            if (!IsRowSelected) return;
            ReportingService rs = new ReportingService();
            rs = rs.AddDataSource("obj", ReportSource);

            if (ReportSource is RbdStationWorkers)
            {
                var subjNames = (ReportSource as RbdStationWorkers)
                    .StationWorkersSubjects.OrderBy(c => c.Subject.SubjectCode).Select(c => c.Subject.SpecializationName).Distinct();
                rs.AddDataSource("subj", subjNames);
                var stationNames =
                    (ReportSource as RbdStationWorkers).StationWorkerOnStation.Where(x => x.WorkerType == WorkerType.Member)
                                                       .Select(x => new { x.Station.StationCode, x.Station.StationName })
                                                       .OrderBy(c => c.StationCode)
                                                       .ToArray();
                rs.AddDataSource("stations", stationNames);
            }
            if (ReportSource is RbdExperts)
            {
                var subjNames = (ReportSource as RbdExperts)
                    .ExpertsSubjects.OrderBy(c => c.Subject.SubjectCode).Select(c => c.Subject.SpecializationName).Distinct();
                rs.AddDataSource("subj", subjNames);
            }

            string reportPath = IsRowSelected ? ReportName : "testreport";
            rs.ShowReport(reportPath, ParentForm);
        }

        /// <summary>
        /// Default report path. Subclasses override it to print their own card report.
        /// </summary>
        protected virtual string ReportName
        {
            get { return "testreport"; }
        }

        /// <summary>
        /// Data handed to the report as "obj". By default it is the focused grid row.
        /// </summary>
        protected virtual object ReportSource
        {
            get { return SelectedObject; }
        }

        /// <summary>
        /// Buttons are refreshed even when the mode has not changed. Application.DoEvents, which
        /// processes pending window messages, runs only on an actual change. A read-only card keeps
        /// its buttons as they are.
        /// </summary>
        public virtual void SwitchToMode(ControlMode mode)
        {
            bool modeChanged = CurrentMode != mode;
            CurrentMode = mode;
            if (HasButtonPanel && !CardReadOnly)
            {
                SetButtonsVisibility();
            }
            if (modeChanged)
            {
                Application.DoEvents();
            }
        }

        protected bool IsViewMode
        {
            get { return CurrentMode == ControlMode.View; }
        }

        protected bool IsNewMode
        {
            get { return CurrentMode == ControlMode.Add; }
        }

        protected bool IsEditMode
        {
            get { return CurrentMode == ControlMode.Edit; }
        }

        /// <summary>
        /// When overridden to return true, SwitchToMode leaves button visibility untouched.
        /// </summary>
        protected virtual bool CardReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// View mode shows Add, Edit and Delete. Add and Edit modes show Save and Cancel instead.
        /// Locks are applied afterwards, so enabled states match the new mode.
        /// </summary>
        private void SetButtonsVisibility()
        {
            Buttons.SaveVisible = !IsViewMode;
            Buttons.CancelVisible = !IsViewMode;
            Buttons.AddVisible = IsViewMode;
            Buttons.EditVisible = IsViewMode;
            Buttons.DeleteVisible = IsViewMode;
            ApplyLocks();
        }

        public virtual void ApplyLocks()
        {
            if (HasButtonPanel)
            {
                UpdateButtonsStates();
            }
        }

        /// <summary>
        /// Counts rows the grid view currently shows and requires a grid.
        /// </summary>
        private bool GridHasRecords
        {
            get { return GridView.RowCount > 0; }
        }

        /// <summary>
        /// Only visible buttons change. Most are enabled in View mode with at least one row, but
        /// Add Station OU depends on the create right instead of the row count.
        /// </summary>
        private void UpdateButtonsStates()
        {
            if (Buttons.ReportVisible) Buttons.ReportEnabled = IsViewMode && GridHasRecords;
            if (Buttons.HistoryVisible) Buttons.HistoryEnabled = IsViewMode && GridHasRecords;
            if (Buttons.AdditionalVisible) Buttons.AdditionalEnabled = IsViewMode && GridHasRecords;
            if (Buttons.AddStationOUVisible) Buttons.AddStationOUEnabled = IsViewMode && AllowCreate;
            if (Buttons.LocksVisible) Buttons.LocksEnabled = IsViewMode && GridHasRecords;
        }

        #endregion

        /// <summary>
        /// Opens history only for a selected row that has a Guid key, and shows a wait cursor until
        /// HistoryManager.ShowHistory returns.
        /// </summary>
        private void Buttons_OnHistoryClick(object sender, EventArgs e)
        {
            if (IsRowSelected && SelectedObject is IGuidKey)
            {
                using (new WaitCursor())
                {
                    HistoryManager.ShowHistory(this, ((IGuidKey)SelectedObject).Id);
                }
            }
        }

        /// <summary>
        /// Shortcuts apply only inside a parent form that implements IContentForm. Each handled key
        /// returns true, so it is consumed even when its condition fails. Escape outside View mode,
        /// for example, cancels, and in View mode it does nothing. Ctrl+Shift+C copies the selected
        /// row's Id.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!(ParentForm is IContentForm)) return base.ProcessCmdKey(ref msg, keyData);
            Keys key = keyData;
            switch (key)
            {
                case Keys.Escape: // Ecs
                    if (CurrentMode != ControlMode.View)
                    {
                        Cancel_Click(this, EventArgs.Empty);
                    }
                    return true;
                case Keys.Control | Keys.N: // Ctrl + N
                    if (IsViewMode && AllowCreate && Buttons.AddVisible && Buttons.AddEnabled)
                    {
                        Add_Click(this, EventArgs.Empty);
                    }
                    return true;
                case Keys.Control | Keys.S: // Ctrl + S
                    if(CurrentMode != ControlMode.View)
                    { 
                        Save_Click(this, EventArgs.Empty);
                    }
                    return true;
                case Keys.Control | Keys.F: // Ctrl + F
                    Toolbar.Call(ContentToolbarActions.Search);
                    return true;
                case Keys.Control | Keys.E: // Ctrl + E
                    Toolbar.Call(ContentToolbarActions.ExportExcel);
                    return true;
                case Keys.Control | Keys.R: // Ctrl + R
                    OnPrintCardReport();
                    return true;
                case Keys.Control | Keys.P: // Ctrl + P
                    Toolbar.Call(ContentToolbarActions.Print);
                    return true;
                case Keys.Control | Keys.Shift | Keys.C:
                    if (SelectedObject is IGuidKey)
                    {
                        TextToClipboard(((IGuidKey)SelectedObject).Id.ToString());
                    }
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// A clipboard failure is shown to the user as an error message instead of being thrown.
        /// </summary>
        private void TextToClipboard(string text)
        {
            try
            {
                Clipboard.SetText(text);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Does nothing without a CardCaller. One action list fills both the panel's additional
        /// links and the grid context menu, so the two always offer the same actions. Participants
        /// and experts cards also get select-all and deselect items.
        /// </summary>
        protected void RefreshContextMenuItems(object sender, EventArgs e)
        {
            if (CardCaller == null) return;
            var distinctActions = CardCaller.GetActionList(SelectedObject);
            Buttons.ClearAdditional();
            foreach (var action in distinctActions)
            {
                Buttons.AddAdditionalLink(action.Key, action.Value);
            }
            var contextMenu = GridControl.ContextMenuStrip;
            if (contextMenu != null)
            {
                contextMenu.Items.Clear();
                foreach (var action in distinctActions)
                {
                    contextMenu.Items.Add(new ToolStripButton(action.Key, null, action.Value));
                }
                if (this is ParticipantsControl || this is ExpertsCardControl)
                    AddContextMenuSelectAll(contextMenu);

                FixContextMenuWidth(contextMenu);
            }
        }

        /// <summary>
        /// Adds a temporary separator and removes it at once, so the strip lays out its rebuilt
        /// items again.
        /// </summary>
        private void FixContextMenuWidth(ContextMenuStrip contextMenu)
        {
            var fixerSeparator = new ToolStripSeparator();
            contextMenu.Items.Add(fixerSeparator);
            contextMenu.Items.Remove(fixerSeparator);
        }

        /// <summary>
        /// The separator goes in only when there are actions before it, so the menu never starts
        /// with a separator.
        /// </summary>
        private void AddContextMenuSelectAll(ContextMenuStrip contextMenu)
        {
            if (contextMenu.Items.Count > 0) contextMenu.Items.Add(new ToolStripSeparator());
            contextMenu.Items.Add(new ToolStripButton("Выделить все", null, (o, ee) => GridSelectAll(true)));
            contextMenu.Items.Add(new ToolStripButton("Отменить выделение", null, (o, ee) => GridSelectAll(false)));
        }

        /// <summary>
        /// Default does nothing. Cards that offer the select-all menu items override it.
        /// </summary>
        protected virtual void GridSelectAll(bool select) { }

        /// <summary>
        /// A control without SecureAccessAttribute is always allowed. The History permission is
        /// also granted to users who hold Save on the same object type.
        /// </summary>
        protected bool AccessAllowed(Permissions permission)
        {
            var secAccessAttr = GetType().GetAttribute<SecureAccessAttribute>();
            if (secAccessAttr == null) return true;
            return UserPrincipal.UserPermissions.AllowAccess(secAccessAttr.ObjectType, permission) ||
                   (permission == Permissions.History &&
                    UserPrincipal.UserPermissions.AllowAccess(secAccessAttr.ObjectType, Permissions.Save));
        }

        public void ClearFilterEnabled(bool enabled)
        {
            Toolbar.ButtonEnabled(ContentToolbarActions.FilterClear, enabled);
        }

        public event EventHandler ClearFilter;

        public new event EventHandler OnShowFilter;

        /// <summary>
        /// Disables the clear-filter button before notifying subscribers that the filter was
        /// cleared.
        /// </summary>
        protected virtual void ToolbarClearFilter(object sender, EventArgs e)
        {
            Toolbar.DisableElement(ContentToolbarActions.FilterClear);
            if (ClearFilter != null)
            {
                ClearFilter(sender, e);
            }
        }

        /// <summary>
        /// Registers the clear-filter action only when a subscriber will show the filter. Without
        /// one, Search does nothing.
        /// </summary>
        protected void ToolbarSearch(object sender, EventArgs e)
        {
            if (OnShowFilter != null)
            {
                Toolbar.SetAction(ContentToolbarActions.FilterClear, ToolbarClearFilter);
                OnShowFilter(this, e);
            }
        }

        /// <summary>
        /// A direct cast, so a DefaultView that is not a GridView throws InvalidCastException.
        /// </summary>
        protected GridView GridViewControl
        {
            get { return (GridView)GridControl.DefaultView; }
        }

        public virtual bool MassControl
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the int Tags of visible pages that have a Tag. For example, pages tagged 0, 1
        /// and 2 with page 1 hidden give {0, 2}. Without a tab control the list is empty.
        /// </summary>
        public IEnumerable<int> AvailableTabPages()
        {
            List<int> tabsIndexCollection = new List<int>();
            if (_tabControl != null)
            {
                var pages = _tabControl.TabPages.Cast<XtraTabPage>()
                    .Where(page => page.PageVisible).Where(page => page.Tag != null)
                    .Select(page => (int)page.Tag);
                tabsIndexCollection.AddRange(pages);
            }
            return tabsIndexCollection;
        }

        /// <summary>
        /// Returns -1 when there is no tab control, no selected page, or the selected page has no
        /// Tag.
        /// </summary>
        public int GetSelectedTabPage()
        {
            if (_tabControl == null) return -1;
            if (_tabControl.SelectedTabPage == null) return -1;
            if (_tabControl.SelectedTabPage.Tag == null) return -1;
            return (int)_tabControl.SelectedTabPage.Tag;
        }
    }
}
