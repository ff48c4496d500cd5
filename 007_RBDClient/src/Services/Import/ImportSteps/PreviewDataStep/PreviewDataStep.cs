/*
 * Previews imported records on six tabs: educational organizations (OY), participants, stations,
 * station workers, experts and planning. Each tab has a grid, category check boxes, select-all and
 * clear-all links, an Excel export link and, on most tabs, a duplicates button. The control holds
 * no import logic of its own. It turns user actions into events: template changes, per-tab refresh
 * requests, changes to Choose, category cell clicks and dialog requests. The listener then pushes
 * results back through the Set...Source methods, the nullable category properties, the duplicate
 * flags and the conflict messages. While code updates boxes, DisableCheckEvents and _settingCheck
 * keep those changes from being reported as user edits.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;

#endregion

namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    [IgnoreSaveSettings]
    public partial class PreviewDataStep : StepControlBase, IPreviewDataStep, IOyChecks, IParticipantsChecks, IStationsChecks,
                                           IStationWorkersChecks, IExpertsChecks, IPlanningChecks
    {
        /// <summary>
        /// The order matters here. _additionalCategories must exist before the loop below calls
        /// Category_CheckedChanged, because that handler looks buttons up in the map.
        /// </summary>
        public PreviewDataStep()
        {
            InitializeComponent();

            // OnOffTab and ShowHideTab look up tab pages in this map. A TabPages value that is not
            // listed here throws KeyNotFoundException in those methods.
            _tabPages = new Dictionary<TabPages, XtraTabPage>
            {
                { TabPages.OY, tab_OY },
                { TabPages.Participants, tab_Participant },
                { TabPages.Stations, tab_PPE },
                { TabPages.StationWorkers, tab_StationWorkers },
                { TabPages.Experts, tab_Experts },
                { TabPages.Planning, tab_Planning },
            };
            // Each "show additional categories" button opens the "Дополнительные" box of its tab.
            _additionalCategories = new Dictionary<CheckButton, GroupBox>
            {
                { btn_OYCategory, groupBox3 },
                { btn_ParticipantsCategory, groupBox5 },
                { btn_StationsCategory, groupBox7 },
                { btn_StationWorkersCategory, groupBox9 },
                { btn_ExpertsCategory, groupBox11 },
                { btn_PlanningCategory, groupBox16 },
            };
            // Calling the handler directly makes each group box's visibility and each button's
            // caption match the button's initial state, without waiting for the first user change.
            foreach (var button in _additionalCategories.Keys)
                Category_CheckedChanged(button, EventArgs.Empty);

            // All six views share these handlers. Each handler works out its grid from sender, so
            // one method serves every tab.
            foreach (var view in new[] { gridViewOY, gridViewParticipants, gridViewStations, gridViewStationWorkers, gridViewExperts, gridViewPlanning })
            {
                view.CustomUnboundColumnData += GridView_CustomUnboundColumnData;
                view.RowCellClick += GridView_RowCellClick;
                view.AttachCustomSummaryCalculateEvent();
                view.AttachRowStyleEvent(System.Drawing.Color.Red);
                view.AttachCustomRowCellEditEvent();
            }

            // Each lambda reads this control's event at the moment it is raised, so handlers
            // subscribed to this control after construction are still reached.
            ctrl_TemplateSelector.OnSaveTemplateChanges += () => OnSaveTemplateChanges();
            ctrl_TemplateSelector.OnSelectedTemplateChanged += id => OnSelectedTemplateChanged(id);
            ctrl_TemplateSelector.OnSaveAsNewTemplate += () => OnSaveAsNewTemplate();
            ctrl_TemplateSelector.OnEditImportTemplate += id => OnEditImportTemplate(id);
            ctrl_TemplateSelector.OnDeleteImportTemplate += id => OnDeleteImportTemplate(id);
        }

        /// <summary>
        /// components is the designer's container. It is disposed only on an explicit dispose, not
        /// from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Forwards to RaiseShowCorrectAuditoriumsDialog, which raises ShowCorrectAuditoriumsDialog
        /// with no arguments.
        /// </summary>
        private void btn_CorrectAuditoriums_Click(object sender, EventArgs e)
        {
                RaiseShowCorrectAuditoriumsDialog();
        }

        #region Base Functions

        /// <summary>
        /// Sets the Choose cell of every enabled row to the requested state and passes the rows
        /// that actually changed to RaiseChoose. Null, disabled and already-matching rows are skipped, so
        /// running it twice in a row reports an empty list the second time.
        /// </summary>
        private void SelectAllRows(bool choose, GridView gridView)
        {
            var list = new List<ImportEntityGridItem>();
            // Walks the view's rows by index, up to its current RowCount.
            for (int i = 0; i < gridView.RowCount; ++i)
            {
                // Rows that are not ImportEntityGridItem give null and are skipped by the test
                // below.
                var item = gridView.GetRow(i) as ImportEntityGridItem;
                if (item == null || item.IsDisabled || item.Choose == choose)
                    continue;

                // The write goes through the unbound Choose column, so
                // GridView_CustomUnboundColumnData stores it in item.Choose. Example: a row with
                // Choose null and choose true ends with Choose true and is added to the list.
                gridView.SetRowCellValue(i, gridView.Columns["Choose"], choose);
                list.Add(item);
            }

            // Lets pending messages, including the grid repaint after the cell writes, be
            // processed before RaiseChoose runs.
            Application.DoEvents();

            // The second argument is the negated request. Selecting all sends excluded false, and
            // clearing all sends excluded true, even for rows whose Choose was null.
            RaiseChoose(list, !choose);
        }

        #endregion

        private void selectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each tab has a pair of links: one selects every enabled row of its grid and the
            // other clears them.
            SelectAllRows(true, gridViewOY);
        }

        private void UnselectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewOY);
        }

        /// <summary>
        /// linkLabel28 and linkLabel27 do this for the participants grid. The pairs below follow
        /// the same pattern for stations, station workers, experts and planning.
        /// </summary>
        private void linkLabel28_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewParticipants);
        }

        private void linkLabel27_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewParticipants);
        }

        private void linkLabel30_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewStations);
        }

        private void linkLabel29_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewStations);
        }

        private void linkLabel32_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewStationWorkers);
        }

        private void linkLabel31_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewStationWorkers);
        }

        private void linkLabel34_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewExperts);
        }

        private void linkLabel33_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewExperts);
        }

        private void linkLabel36_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewPlanning);
        }

        private void linkLabel35_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewPlanning);
        }

        #region View

        /// <summary>
        /// Maps the TabPages values to the six data tabs. It is filled once in the constructor and
        /// read-only after that.
        /// </summary>
        readonly Dictionary<TabPages, XtraTabPage> _tabPages;
        /// <summary>
        /// Maps each additional-categories toggle button to the group box it shows or hides.
        /// </summary>
        readonly Dictionary<CheckButton, GroupBox> _additionalCategories;
        /// <summary>
        /// Backing fields for the five duplicate flags. Planning has no duplicate flag.
        /// </summary>
        bool _oyHasDuplicates, _participantsHasDuplicates, _stationsHasDuplicates, _workersHasDuplicates, _expertsHasDuplicates;

        /// <summary>
        /// Every event starts with an empty delegate, so raising it never needs a null check, even
        /// when nothing has subscribed.
        /// </summary>
        public event Action OnSaveTemplateChanges = delegate { };
        public event Action<Guid> OnSelectedTemplateChanged = delegate { };
        public event Action OnSaveAsNewTemplate = delegate { };
        public event Action<Guid> OnEditImportTemplate = delegate { };
        public event Action<Guid> OnDeleteImportTemplate = delegate { };
        /// <summary>
        /// Raised with the clicked row and the category parsed from the clicked column's field
        /// name.
        /// </summary>
        public event Action<ImportEntityGridItem, ImportObjectCategory> OnCellClick = delegate { };
        /// <summary>
        /// Carries the rows whose Choose changed and the excluded flag described at RaiseChoose.
        /// </summary>
        public event Action<IEnumerable<ImportEntityGridItem>, bool> OnChoose = delegate { };
        public event Action OnRefreshOY = delegate { };
        public event Action OnRefreshParticipants = delegate { };
        public event Action OnRefreshStations = delegate { };
        public event Action OnRefreshStationWorkers = delegate { };
        public event Action OnRefreshExperts = delegate { };
        public event Action OnRefreshPlanning = delegate { };
        public event Action OnDialogExams = delegate { };
        /// <summary>
        /// Carries the MainTreeType of the tab whose duplicates button was pressed.
        /// </summary>
        public event Action<MainTreeType> ShowDuplicatesDialog = delegate { };
        public event Action ShowCorrectAuditoriumsDialog = delegate { };

        /// <summary>
        /// While true, the category handlers raise no refresh events and cb_CheckStateChanged does
        /// nothing. Setting it around a batch of category property writes avoids one refresh per
        /// box.
        /// </summary>
        public bool DisableCheckEvents { get; set; }

        /// <summary>
        /// These six flags are stored for callers. Nothing in this class acts on them.
        /// </summary>
        public bool IsOYActive { get; set; }
        public bool IsParticipantsActive { get; set; }
        public bool IsStationsActive { get; set; }
        public bool IsStationWorkersActive { get; set; }
        public bool IsExpertsActive { get; set; }
        public bool IsPlanningActive { get; set; }

        /// <summary>
        /// Shows or hides a single column of a grid, reading and writing that column's Visible
        /// directly.
        /// </summary>
        public bool IsPepsVisible
        {
            get { return gridColumn117.Visible; }
            set { gridColumn117.Visible = value; }
        }

        public bool IsPvepsVisible
        {
            get { return gridColumnPVEPS.Visible; }
            set { gridColumnPVEPS.Visible = value; }
        }

        /// <summary>
        /// The chained assignment gives the button, the label and the field the same value.
        /// Example: true shows the warning label and enables the duplicates button. The getter
        /// returns the field, not the controls' state.
        /// </summary>
        public bool OyHasDuplicates
        {
            get { return _oyHasDuplicates; }
            set { _oyHasDuplicates = lbl_OyDuplicatesMessage.Visible = btn_OYDuplicates.Enabled = value; }
        }

        public bool ParticipantsHasDuplicates
        {
            get { return _participantsHasDuplicates; }
            set { _participantsHasDuplicates = lbl_ParticipantsDuplicatesMessage.Visible = btn_ParticipantsDuplicates.Enabled = value; }
        }

        public bool StationsHasDuplicates
        {
            get { return _stationsHasDuplicates; }
            set { _stationsHasDuplicates = lbl_StationsDuplicatesMessage.Visible = btn_StationsDuplicates.Enabled = value; }
        }

        public bool WorkersHasDuplicates
        {
            get { return _workersHasDuplicates; }
            set { _workersHasDuplicates = lbl_WorkersDuplicatesMessage.Visible = btn_WorkersDuplicates.Enabled = value; }
        }

        public bool ExpertsHasDuplicates
        {
            get { return _expertsHasDuplicates; }
            set { _expertsHasDuplicates = lbl_ExpertsDuplicatesMessage.Visible = btn_ExpertsDuplicates.Enabled = value; }
        }

        /// <summary>
        /// Write-only: the text goes straight to the exams info label and cannot be read back here.
        /// </summary>
        public string ExamsInfoText
        {
            set { lbl_ExamsInfo.Text = value; }
        }

        /// <summary>
        /// A conflict box shows only while its message is not empty; the message is its warning text.
        /// </summary>
        static void SetConflictMessage(ConflictTextControl control, string message)
        {
            control.WarningText = message;
            control.Visible = !string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Each setter routes to SetConflictMessage. A null or empty string hides its box, and any
        /// other text shows it as the warning.
        /// </summary>
        public string ParticipantsPlanningConflictsMessage { set { SetConflictMessage(lbl_ParticipantsPlanningConflictsMessage, value); } }
        public string WorkersPlanningConflictsMessage { set { SetConflictMessage(lbl_WorkersPlanningConflictsMessage, value); } }
        public string WorkersPositionPlanningConflictsMessage { set { SetConflictMessage(lbl_WorkersPositionPlanningConflictsMessage, value); } }
        public string WorkersStationsPlanningConflictsMessage { set { SetConflictMessage(lbl_WorkersStationsPlanningConflictsMessage, value); } }
        public string AuditoriumStationPlanningConflictMessage { set { SetConflictMessage(lblAuditoriumStationPlanningConflictMessage, value); } }
        public string OneAuditoriumOnOneVerbalExamInTwoForm { set { SetConflictMessage(lblOneAuditoriumOnOneExamInTwoForm, value); } }

        /// <summary>
        /// Affects tab_Properties only, not the six data tabs in _tabPages.
        /// </summary>
        public void EnableDisableTab(bool enabled)
        {
            tab_Properties.Enabled = enabled;
        }

        /// <summary>
        /// Disabling keeps the tab's header visible but blocks its content. ShowHideTab below
        /// removes the header instead.
        /// </summary>
        public void OnOffTab(bool enabled, TabPages page)
        {
            _tabPages[page].Enabled = enabled;
        }

        public void ShowHideTab(bool show, TabPages page)
        {
            _tabPages[page].PageVisible = show;
        }

        /// <summary>
        /// The selector receives the template list and the id of the template to select.
        /// </summary>
        public void BindTemplates(List<INameEntity<Guid>> templates, Guid id)
        {
            ctrl_TemplateSelector.BindTemplates(templates, id);
        }

        public Guid SelectedTemplateId
        {
            get { return ctrl_TemplateSelector.SelectedTemplateId; }
        }

        /// <summary>
        /// No method in this class shows the selector again once it is hidden.
        /// </summary>
        public void HideImportTemplates()
        {
            ctrl_TemplateSelector.Visible = false;
        }

        /// <summary>
        /// Passes the flag to the selector, which decides how its save-changes button reacts.
        /// </summary>
        public void ShowHideSaveChangesTemplateButton(bool show)
        {
            ctrl_TemplateSelector.ShowHideSaveChangesButton(show);
        }

        public void ShowHideAuditoriumsCorrection(bool show)
        {
            btn_CorrectAuditoriums.Visible = show;
        }

        /// <summary>
        /// Pumps the Windows message queue so the form repaints during long work. User clicks
        /// queued meanwhile are also handled inside this call, so handlers can run re-entrantly.
        /// </summary>
        public void ProcessEvents()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// ToList runs a lazy source exactly once, before binding. A null source throws
        /// ArgumentNullException from ToList. The five setters below follow the same pattern for
        /// their own grids.
        /// </summary>
        public void SetOYSource(IEnumerable<ImportEntityGridItem> source) { gv_OY.BindData(gridViewOY, source.ToList()); }
        public void SetParticipantSource(IEnumerable<ImportEntityGridItem> source) { gv_Participants.BindData(gridViewParticipants, source.ToList()); }
        public void SetStationSource(IEnumerable<ImportEntityGridItem> source) { gv_Stations.BindData(gridViewStations, source.ToList()); }
        public void SetStationWorkersSource(IEnumerable<ImportEntityGridItem> source) { gv_StationWorkers.BindData(gridViewStationWorkers, source.ToList()); }
        public void SetExpertsSource(IEnumerable<ImportEntityGridItem> source) { gv_Experts.BindData(gridViewExperts, source.ToList()); }
        public void SetPlanningSource(IEnumerable<ImportEntityGridItem> source) { gv_Planning.BindData(gridViewPlanning, source.ToList()); }

        #endregion

        #region Checks

        /// <summary>
        /// A grayed box (null) stands for a category whose objects are only partly chosen.
        /// </summary>
        static bool? GetCheck(CheckEdit check)
        {
            // Example: a grayed box gives null, a ticked box gives true and an empty box gives
            // false.
            return check.CheckState == CheckState.Indeterminate ? (bool?)null : check.Checked;
        }

        // Set while a box is set from code, so that a grayed value is kept.
        bool _settingCheck;

        /// <summary>
        /// Maps null to the grayed state, true to Checked and false to Unchecked. _settingCheck
        /// tells cb_CheckStateChanged to leave a grayed value in place.
        /// </summary>
        void SetCheck(CheckEdit check, bool? value)
        {
            _settingCheck = true;
            // The finally block clears the flag even if a handler fired by the state change
            // throws. Otherwise, later user clicks would be ignored by cb_CheckStateChanged.
            try
            {
                check.CheckState = value == null ? CheckState.Indeterminate : value.Value ? CheckState.Checked : CheckState.Unchecked;
            }
            finally
            {
                _settingCheck = false;
            }
        }

        /// <summary>
        /// Each category property wraps one box through GetCheck and SetCheck. Property and box
        /// names do not always match; for example, DeletedOYWithSbor uses cb_OYWithDeletedSbor.
        /// This block covers OY.
        /// </summary>
        public bool? OYDeleted { get { return GetCheck(cb_OYDeleted); } set { SetCheck(cb_OYDeleted, value); } }
        public bool? DeletedOYWithParticipants { get { return GetCheck(cb_DeletedOYWithParticipants); } set { SetCheck(cb_DeletedOYWithParticipants, value); } }
        public bool? DeletedOYWithPlanning { get { return GetCheck(cb_DeletedOYWithPlanning); } set { SetCheck(cb_DeletedOYWithPlanning, value); } }
        public bool? OYCryticalFormat { get { return GetCheck(cb_OYCryticalFormat); } set { SetCheck(cb_OYCryticalFormat, value); } }
        public bool? OYNew { get { return GetCheck(cb_OYNew); } set { SetCheck(cb_OYNew, value); } }
        public bool? OYChanged { get { return GetCheck(cb_OYChanged); } set { SetCheck(cb_OYChanged, value); } }
        public bool? OYObsolete { get { return GetCheck(cb_OYObsolete); } set { SetCheck(cb_OYObsolete, value); } }
        public bool? OYCodeChanged { get { return GetCheck(cb_OYCodeChanged); } set { SetCheck(cb_OYCodeChanged, value); } }
        public bool? DeletedOYWithSbor { get { return GetCheck(cb_OYWithDeletedSbor); } set { SetCheck(cb_OYWithDeletedSbor, value); } }

        /// <summary>
        /// Participant categories, using the same GetCheck and SetCheck pattern.
        /// </summary>
        public bool? ParticipantDeleted { get { return GetCheck(cb_ParticipantDeleted); } set { SetCheck(cb_ParticipantDeleted, value); } }
        public bool? ParticipantWithDeletedExams { get { return GetCheck(cb_ParticipantWithDeletedExams); } set { SetCheck(cb_ParticipantWithDeletedExams, value); } }
        public bool? ParticipantWithoutExams { get { return GetCheck(cb_ParticipantWithoutExams); } set { SetCheck(cb_ParticipantWithoutExams, value); } }
        public bool? ParticipantPersonalDataChanged { get { return GetCheck(cb_ParticipantPersonalDataChanged); } set { SetCheck(cb_ParticipantPersonalDataChanged, value); } }
        public bool? ParticipantCryticalFormat { get { return GetCheck(cb_ParticipantCryticalFormat); } set { SetCheck(cb_ParticipantCryticalFormat, value); } }
        public bool? ParticipantNew { get { return GetCheck(cb_ParticipantNew); } set { SetCheck(cb_ParticipantNew, value); } }
        public bool? ParticipantChanged { get { return GetCheck(cb_ParticipantChanged); } set { SetCheck(cb_ParticipantChanged, value); } }
        public bool? ParticipantObsolete { get { return GetCheck(cb_ParticipantObsolete); } set { SetCheck(cb_ParticipantObsolete, value); } }
        public bool? ParticipantCodeChanged { get { return GetCheck(cb_ParticipantCodeChanged); } set { SetCheck(cb_ParticipantCodeChanged, value); } }
        public bool? ParticipantCodeNonUnique { get { return GetCheck(cb_ParticipantCodeNonUnique); } set { SetCheck(cb_ParticipantCodeNonUnique, value); } }
        public bool? ParticipantCryticalPlanningChanges { get { return GetCheck(cb_ParticipantCryticalPlanningChanges); } set { SetCheck(cb_ParticipantCryticalPlanningChanges, value); } }

        /// <summary>
        /// Station categories. Names mix the PPE and Station prefixes, but all of them belong to
        /// the stations tab's boxes.
        /// </summary>
        public bool? PPEDeleted { get { return GetCheck(cb_PPEDeleted); } set { SetCheck(cb_PPEDeleted, value); } }
        public bool? PPEWithIncorrectedAuditoriums { get { return GetCheck(cb_PPEWithIncorrectedAuditoriums); } set { SetCheck(cb_PPEWithIncorrectedAuditoriums, value); } }
        public bool? PPEWithoutAuditoriums { get { return GetCheck(cb_PPEWithoutAuditoriums); } set { SetCheck(cb_PPEWithoutAuditoriums, value); } }
        public bool? StationCryticalFormat { get { return GetCheck(cb_StationCryticalFormat); } set { SetCheck(cb_StationCryticalFormat, value); } }
        public bool? StationObsolete { get { return GetCheck(cb_StationObsolete); } set { SetCheck(cb_StationObsolete, value); } }
        public bool? StationNew { get { return GetCheck(cb_StationNew); } set { SetCheck(cb_StationNew, value); } }
        public bool? PPEChanged { get { return GetCheck(cb_PPEChanged); } set { SetCheck(cb_PPEChanged, value); } }
        public bool? StationCodeChanged { get { return GetCheck(cb_StationCodeChanged); } set { SetCheck(cb_StationCodeChanged, value); } }
        public bool? PPEWithDeletedAuditoriums { get { return GetCheck(cb_PPEWithDeletedAuditoriums); } set { SetCheck(cb_PPEWithDeletedAuditoriums, value); } }
        public bool? PPECryticalPlanningChanges { get { return GetCheck(cb_PPECryticalPlanningChanges); } set { SetCheck(cb_PPECryticalPlanningChanges, value); } }

        /// <summary>
        /// Station worker categories.
        /// </summary>
        public bool? WorkerDeleted { get { return GetCheck(cb_WorkerDeleted); } set { SetCheck(cb_WorkerDeleted, value); } }
        public bool? WorkerWithoutSpec { get { return GetCheck(cb_WorkerWithoutSpec); } set { SetCheck(cb_WorkerWithoutSpec, value); } }
        public bool? WorkerWithChangedPersData { get { return GetCheck(cb_WorkerWithChangedPersData); } set { SetCheck(cb_WorkerWithChangedPersData, value); } }
        public bool? StationWorkerCryticalFormat { get { return GetCheck(cb_StationWorkerCryticalFormat); } set { SetCheck(cb_StationWorkerCryticalFormat, value); } }
        public bool? StationWorkerNew { get { return GetCheck(cb_StationWorkerNew); } set { SetCheck(cb_StationWorkerNew, value); } }
        public bool? WorkerChanged { get { return GetCheck(cb_WorkerChanged); } set { SetCheck(cb_WorkerChanged, value); } }
        public bool? StationWorkerObsolete { get { return GetCheck(cb_StationWorkerObsolete); } set { SetCheck(cb_StationWorkerObsolete, value); } }
        public bool? WorkerCodeChanged { get { return GetCheck(cb_WorkerCodeChanged); } set { SetCheck(cb_WorkerCodeChanged, value); } }
        public bool? WorkerCodeNonUnique { get { return GetCheck(cb_WorkerCodeNonUnique); } set { SetCheck(cb_WorkerCodeNonUnique, value); } }
        public bool? DeletedWorkerPlannedInPPE { get { return GetCheck(cb_DeletedWorkerPlannedInPPE); } set { SetCheck(cb_DeletedWorkerPlannedInPPE, value); } }
        public bool? WorkerCryticalPlanningChanges { get { return GetCheck(cb_WorkerCryticalPlanningChanges); } set { SetCheck(cb_WorkerCryticalPlanningChanges, value); } }

        /// <summary>
        /// Expert categories.
        /// </summary>
        public bool? ExpertDeleted { get { return GetCheck(cb_ExpertDeleted); } set { SetCheck(cb_ExpertDeleted, value); } }
        public bool? ExpertWithoutSpec { get { return GetCheck(cb_ExpertWithoutSpec); } set { SetCheck(cb_ExpertWithoutSpec, value); } }
        public bool? ExpertWithChangedPersData { get { return GetCheck(cb_ExpertWithChangedPersData); } set { SetCheck(cb_ExpertWithChangedPersData, value); } }
        public bool? ExpertCryticalFormat { get { return GetCheck(cb_ExpertCryticalFormat); } set { SetCheck(cb_ExpertCryticalFormat, value); } }
        public bool? ExpertNew { get { return GetCheck(cb_ExpertNew); } set { SetCheck(cb_ExpertNew, value); } }
        public bool? ExpertChanged { get { return GetCheck(cb_ExpertChanged); } set { SetCheck(cb_ExpertChanged, value); } }
        public bool? ExpertObsolete { get { return GetCheck(cb_ExpertObsolete); } set { SetCheck(cb_ExpertObsolete, value); } }
        public bool? ExpertCodeChanged { get { return GetCheck(cb_ExpertCodeChanged); } set { SetCheck(cb_ExpertCodeChanged, value); } }
        public bool? ExpertCodeNonUnique { get { return GetCheck(cb_ExpertCodeNonUnique); } set { SetCheck(cb_ExpertCodeNonUnique, value); } }

        /// <summary>
        /// Planning categories. Their names are kept as they stand.
        /// </summary>
        public bool? DeletedPEOS { get { return GetCheck(cb_DeletedPEOS); } set { SetCheck(cb_DeletedPEOS, value); } }
        public bool? DeletedSWOE { get { return GetCheck(cb_DeletedSWOE); } set { SetCheck(cb_DeletedSWOE, value); } }
        public bool? DeletedSEA { get { return GetCheck(cb_DeletedSEA); } set { SetCheck(cb_DeletedSEA, value); } }
        public bool? DeletedEE { get { return GetCheck(cb_DeletedEE); } set { SetCheck(cb_DeletedEE, value); } }
        public bool? PlanningNew { get { return GetCheck(cb_PlanningNew); } set { SetCheck(cb_PlanningNew, value); } }
        public bool? ChangedPEOS { get { return GetCheck(cb_ChangedPEOS); } set { SetCheck(cb_ChangedPEOS, value); } }
        public bool? ChangedSWOE { get { return GetCheck(cb_ChangedSWOE); } set { SetCheck(cb_ChangedSWOE, value); } }

        #endregion

        #region Handlers

        /// <summary>
        /// The grayed state is set from code only (a partly chosen category); a click never leaves
        /// a box grayed.
        /// </summary>
        private void cb_CheckStateChanged(object sender, EventArgs e)
        {
            // Non-CheckEdit senders are ignored, as are changes while events are disabled or while
            // SetCheck is running.
            var check = sender as CheckEdit;
            if (check == null || DisableCheckEvents || _settingCheck) return;
            // If a user click leaves the box grayed, setting Checked replaces that with a definite
            // state. That assignment fires this handler again, which then finds no grayed state
            // and stops.
            if (check.CheckState == CheckState.Indeterminate) check.Checked = !check.Checked;
        }

        // A category box changed by the user re-filters its tab; changes made from code while
        // DisableCheckEvents is set are not reported.
        private void OY_CheckedChanged(object sender, EventArgs e)
        {
            // The existing note above applies to all six tab handlers. Each one raises only its
            // own tab's refresh event.
            if (!DisableCheckEvents) OnRefreshOY();
        }

        private void Participants_CheckedChanged(object sender, EventArgs e)
        {
            if (!DisableCheckEvents) OnRefreshParticipants();
        }

        private void Stations_CheckedChanged(object sender, EventArgs e)
        {
            if (!DisableCheckEvents) OnRefreshStations();
        }

        private void StationWorkers_CheckedChanged(object sender, EventArgs e)
        {
            if (!DisableCheckEvents) OnRefreshStationWorkers();
        }

        private void Experts_CheckedChanged(object sender, EventArgs e)
        {
            if (!DisableCheckEvents) OnRefreshExperts();
        }

        private void Planning_CheckedChanged(object sender, EventArgs e)
        {
            // Planning uses the same rule as the other tabs.
            if (!DisableCheckEvents) OnRefreshPlanning();
        }

        private void Category_CheckedChanged(object sender, EventArgs e)
        {
            // The direct cast requires sender to be a CheckButton that is a key in
            // _additionalCategories. The constructor calls this handler once for each key.
            var button = (CheckButton)sender;
            _additionalCategories[button].Visible = button.Checked;
            // The caption switches between a hide label and a show label, following the button's
            // Checked state.
            button.Text = button.Checked ? "<<< Скрыть дополнительные категории" : "Показать дополнительные категории >>>";
        }

        private void ManageDuplicates_Click(object sender, EventArgs e)
        {
            // Each duplicates button maps to its tab's MainTreeType. Planning has no button, so
            // any other sender raises nothing.
            if (sender == btn_OYDuplicates) ShowDuplicatesDialog(MainTreeType.ImportSchoolContent);
            else if (sender == btn_ParticipantsDuplicates) ShowDuplicatesDialog(MainTreeType.ImportParticipantContent);
            else if (sender == btn_StationsDuplicates) ShowDuplicatesDialog(MainTreeType.ImportStationContent);
            else if (sender == btn_WorkersDuplicates) ShowDuplicatesDialog(MainTreeType.ImportStationWorkerContent);
            else if (sender == btn_ExpertsDuplicates) ShowDuplicatesDialog(MainTreeType.ImportExpertContent);
        }

        private void btn_ChangeExams_Click(object sender, EventArgs e)
        {
            // Raises OnDialogExams with no arguments. The dialog itself is handled by the
            // subscriber.
            OnDialogExams();
        }

        private void RaiseShowCorrectAuditoriumsDialog()
        {
            // Raised from the correct-auditoriums button.
            ShowCorrectAuditoriumsDialog();
        }

        /// <summary>
        /// Reports rows whose Choose was changed; excluded is the value they held before.
        /// </summary>
        private void RaiseChoose(IEnumerable<ImportEntityGridItem> items, bool excluded)
        {
            // The only place OnChoose is raised. Both SelectAllRows and GridView_RowCellClick go
            // through here.
            OnChoose(items, excluded);
        }

        // Each "Экспорт в Excel" link exports the grid of its tab.
        private void linkLabel20_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A new ReportingService is created for each click. It receives the grid control and
            // the tab caption as its second argument.
            new ReportingService().ExportGrDtoBaseExcel(gv_OY, tab_OY.Text);
        }

        private void linkLabel21_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Participants grid, using the participants tab caption.
            new ReportingService().ExportGrDtoBaseExcel(gv_Participants, tab_Participant.Text);
        }

        private void linkLabel22_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gv_Stations, tab_PPE.Text);
        }

        private void linkLabel23_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gv_StationWorkers, tab_StationWorkers.Text);
        }

        private void linkLabel24_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gv_Experts, tab_Experts.Text);
        }

        private void linkLabel26_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Planning grid, using the planning tab caption.
            new ReportingService().ExportGrDtoBaseExcel(gv_Planning, tab_Planning.Text);
        }

        /// <summary>
        /// The Choose column is unbound: its value is the row's Choose.
        /// </summary>
        private void GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only the Choose column is served here. Other columns and other row types return
            // unchanged.
            var item = e.Row as ImportEntityGridItem;
            if (item == null || e.Column.FieldName != "Choose") return;
            // On read, the grid shows item.Choose. On write, a value that is not a bool becomes
            // null through the as cast.
            if (e.IsGetData) e.Value = item.Choose;
            else if (e.IsSetData) item.Choose = e.Value as bool?;
        }

        /// <summary>
        /// A click on the Choose cell of an enabled row toggles it; a click on a category cell asks
        /// for the objects of that category.
        /// </summary>
        private void GridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // One handler serves all six views, so the view comes from sender.
            var view = (GridView)sender;
            // A handle that yields no ImportEntityGridItem, or a click outside any column, ends
            // the handler.
            var item = view.GetRow(e.RowHandle) as ImportEntityGridItem;
            if (item == null || e.Column == null) return;

            if (e.Column.FieldName == "Choose")
            {
                // Disabled rows cannot be toggled by a click, just as SelectAllRows skips them.
                if (item.IsDisabled) return;
                // Null and false both become true, and true becomes false. Example: a null row is
                // chosen on its first click.
                bool choose = item.Choose != true;
                view.SetRowCellValue(e.RowHandle, e.Column, choose);
                // Totals are recalculated right away, so the footer follows the toggled cell.
                view.UpdateTotalSummary();
                // Sends the single row with excluded set to the opposite of its new value.
                RaiseChoose(new List<ImportEntityGridItem> { item }, !choose);
                return;
            }

            ImportObjectCategory category;
            // The column's field name must match a member name of ImportObjectCategory; the match
            // is case-sensitive. Columns that do not match raise nothing.
            if (Enum.TryParse(e.Column.FieldName, out category))
                OnCellClick(item, category);
        }

        #endregion
    }
}
