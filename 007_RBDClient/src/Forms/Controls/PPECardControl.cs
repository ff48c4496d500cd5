/*
 * A DevExpress WinForms control that pairs a grid of examination stations with a tabbed card for
 * the focused station's parameters, address, auditoriums, staff appointments and participants. It
 * inherits from UserControlSbor, implements IPPECard, and its SecureAccess attribute ties it to
 * the Station object type with create, read, export, modify and delete permissions. Data comes in
 * through setters such as PCentersList, TimeZoneList, AuditoriumsList and StationParticipants.
 * SwitchToMode recomputes which editors and auditorium buttons are enabled, visible or read-only
 * whenever the mode changes. Rebuild moves the station grid's focus to a given id, and SetSource
 * rebinds the data and clears the SWOE exam filter.
 */
namespace RBD.Client.Forms.Controls
{
    #region

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;

    using RBD.Client.Common;
    using RBD.Client.Common.Entity;
    using RBD.Client.Common.Entity.StationEntities;
    using RBD.Client.Common.Enums;
    using RBD.Client.Domain;
    using RBD.Client.Forms.Controls.ControlCommon;
    using RBD.Client.Forms.Controls.MVP;
    using RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls;
    using RBD.Client.Forms.Dialogs;
    using RBD.Client.MVP;
    using RBD.Common.Enums;
    using RBD.Common.EventArgs;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using RbdAuditoriums = RBD.Client.Domain.RbdAuditoriums;

    #endregion

    [SecureAccess(ObjectType = SecureObjectType.Station,
        AvailablePermissions = Permissions.Create | Permissions.Read | Permissions.Export | Permissions.Modify | Permissions.Delete,
        CanRestore = true)]
    public partial class PPECardControl : UserControlSbor, IPPECard
    {
        #region Fields

        private GridControl gridStations;
        private SplitContainer splitContainer1;
        private GridView gridView1;
        private GridView gridViewStations;
        private GridColumn FStationName;
        private GridColumn FStationCode;
        private GridColumn FPCenterCode;
        private GridColumn FSchoolCode;
        private GridColumn FGovernmentCode;
        private GridColumn FAreaCode;
        private GridColumn FPlacesCount;
        private GridColumn FAuditoriumsCount;
        private GridColumn FPhones;
        private GridColumn FStationAddress;
        private ContextMenuStrip contextMenuStrip1;
        private GridColumn gridColumn1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private ToolTipController toolTipExamInfo;
        private XtraTabControl tab_SWOS;
        private XtraTabPage pg_params;
        private RbdTextEdit tb_AuditoriumsCount;
        private Label label6;
        private DictionarySelector areaSelector;
        private DictionarySelector moyoSelector;
        private DictionarySelector oySelector;
        private RbdTextEdit tbSize;
        private Label label8;
        private Label label15;
        private LookUpEdit ddlPCenters;
        private Label label7;
        private Label label5;
        private Label label4;
        private TextEditUpperLetter tbStationName;
        private Label label2;
        private RbdTextEdit tbStationCode;
        private Label label1;
        private XtraTabPage page_address;
        private Label label19;
        private Label label21;
        private Label label23;
        private XtraTabPage xtraTabPage3;
        private GridControl gridAuditoriums;
        private GridView gridView3;
        private GridColumn FAuditoriumCode;
        private GridColumn FAuditoriumName;
        private GridColumn FSize;
        private Panel panel4;
        private LabelControl label3;
        private Panel panel3;
        private XtraTabPage xtraTabPage4;
        private SWOSAppointmentControl swosAppointmentControl;
        private XtraTabPage tab_SWOE;
        private SWOEAppointmentControl swoeAppointmentControl;
        private XtraTabPage xtraTabPage5;
        private GridControl StationParticipantGrid;
        private GridView StationParticipantView;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private GridColumn gridColumn5;
        private CardButtonsControl cardButtonsControl1;
        private SimpleButton btnAddAuditorium;
        private SimpleButton btnSaveEditAuditorium;
        private SimpleButton btnDeleteAuditorium;
        private SimpleButton btnReportAuditorium;
        private SimpleButton btnView;
        private GridColumn gridColumn6;
        private RbdTextEditInfo tbPhones;
        private RbdTextEditInfo tbMails;
        private CheckEdit cb_Lab;
        private ButtonEdit addressButtonEdit;
        private Label lbTimeZone;
        private LookUpEdit cbTimeZone;
        private XtraTabPage pgAdditionalParams;
        private PanelControl panelControl4;
        private Label lbEnableImplementation;
        private CheckEdit ebImplementationGVE;
        private CheckEdit ebImplementationEGE;
        private CheckEdit ebImplementationNationalLanguageLiterature;
        private PanelControl panelControl3;
        private CheckEdit ebRoomForVerbalExam;
        private RbdTextEdit tbVerbalRoomNumber;
        private Label lbRoomNumber;
        private RbdTextEdit tbPPEVerbalCapacity;
        private Label lbPPECapacity;
        private PanelControl panelControl2;
        private Label lbTypeOfPPE;
        private CheckEdit ebNCP;
        private CheckEdit ebPPEatHome;
        private CheckEdit ebPPEisTOM;
        private PanelControl panelControl1;
        private CheckEdit ebVideoControl;
        private GridColumn FVerbalSize;
        private RbdTextEdit tbLimitPotencialAuditoriums;
        private Label label9;
        private GridColumn verbalPlaceCountGridColumn;
        private PanelControl panelControl5;
        private PanelControl roomCountPanelControl;
        private PanelControl voicePlaceCountPanelControl;
        private LabelControl voicePlaceCountLabelControl;
        private RbdTextEdit voicePlaceCountTextEdit;
        private PanelControl ppeCapacityPanelControl;
        private PanelControl panelControl6;
        private CheckEdit chPrintEvvetia;
        private CheckEdit chBackingPPE;
        private CheckEdit chFarAwayPPE;
        private CheckEdit chScanInPPe;
        private GridColumn columnDeleteType;
        private XtraTabPage tabPageStaffAudiory;
        private Label label10;
        private RbdTextEdit textStaffAuditoryCode;
        private Label label11;
        private TextEditUpperLetter textStaffAuditoryName;
        private RadioGroup rgStuffVidecontrol;
        private CheckEdit chHospitalPpe;
        private CheckEdit chJailPpe;

        /// <summary>
        /// Selection state for the card; regionNumber and moyoNumber are nullable because no region
        /// or MOYO may be chosen, and they are reached through RegionNumber and MOYONumber.
        /// </summary>
        private int? regionNumber;
        private Guid? moyoNumber;
        private Guid stationGuid;
        private Guid schoolGuid;
        private Guid? addressGuid;
        private Guid auditoriumGuid;

        public int? RegionNumber
        {
            get => regionNumber;
            set => regionNumber = value;
        }

        #endregion

        private EventHandler<CustomEventArgs<RbdAuditoriums>> onDeleteAuditorium;
        private EventHandler onAddStationOu;
        private Action<bool> onShowBlockedByDate;
        private Action<KeyValuePair<DatExams[], StationsEntity>> onUnappointWorkersOnExamCommon;
        private Guid selectedGovernment;
        private Guid? selectedSchool;
        private Guid selectedArea;

        public event EventHandler<CustomEventArgs<Guid[]>> OnDeleteGroup;

        public event Action<Guid[], HashSet<DateTime>> OnCancelExport;

        public event EventHandler OnAddressEdit;

        #region Implemented Interfaces

        #region IPPECard

        /// <summary>
        /// Finds the position of the station with stationId in the bound RbdBinding list and
        /// focuses that row. With stations [A, B, C] and C's id the index is 2. If the id is
        /// absent, FirstOrDefault on an int sequence gives 0, so the first row gets focus.
        /// </summary>
        public void Rebuild(Guid stationId)
        {
            var focusedIndex = ((IEnumerable<StationsEntity>)(gridViewStations.DataSource as RbdBinding<StationsEntity>))
                .Select((a, i) => new { Entity = a, i })
                .Where(c => c.Entity.Id == stationId)
                .Select(c => c.i)
                .FirstOrDefault();

            // GetRowHandle turns a data-source index into a view row handle, which can differ from
            // the index once the view is sorted or grouped.
            gridViewStations.FocusedRowHandle = gridViewStations.GetRowHandle(focusedIndex);
        }

        /// <summary>
        /// Subscriptions through the interface event go straight to OnSelectSchoolAddress, so both
        /// names reach the same handlers.
        /// </summary>
        public event EventHandler<CustomEventArgs<Guid>> OnSchoolAddressChoose
        {
            add => OnSelectSchoolAddress += value;
            remove => OnSelectSchoolAddress -= value;
        }

        #endregion

        #endregion

        public override void SwitchToMode(ControlMode mode)
        {
            // The base call runs first because the checks below read CurrentMode, IsViewMode,
            // IsNewMode and IsEditMode.
            base.SwitchToMode(mode);
            // Switches the editors on the tab control according to IsViewMode and passes a list of
            // control names. Several of them, such as the three selectors, the appointment
            // controls, the check-box panels and rgStuffVidecontrol, have their state set
            // explicitly further down.
            ControlExtensions.DisableControls(tab_SWOS, IsViewMode, new[]
                {
                    "panel3",
                    "gridAuditoriums",
                    "moyoSelector",
                    "areaSelector",
                    "oySelector",
                    "swosAppointmentControl",
                    "swoeAppointmentControl",
                    "xtraTabPage5",
                    "StationParticipantGrid",
                    "panelControl1",
                    "panelControl2",
                    "panelControl3",
                    "panelControl4",
                    "rgStuffVidecontrol"
                });
            // The three selectors become read-only only when the mode is not View and Key.IsSchool
            // is false; in every other case they stay editable.
            oySelector.ReadOnly = moyoSelector.ReadOnly = areaSelector.ReadOnly = CurrentMode != ControlMode.View && !Key.IsSchool;
            // Every type and implementation check box copies the selectors' ReadOnly value from
            // the line above, so this line must come after it. Changing either line changes both
            // groups together.
            ebVideoControl.Enabled = ebPPEisTOM.Enabled = ebPPEatHome.Enabled = ebNCP.Enabled = ebImplementationNationalLanguageLiterature.Enabled = ebImplementationGVE.Enabled = chPrintEvvetia.Enabled = chScanInPPe.Enabled = chFarAwayPPE.Enabled = chBackingPPE.Enabled = chHospitalPpe.Enabled = chJailPpe.Enabled = ebImplementationEGE.Enabled = areaSelector.ReadOnly;
            // Auditorium buttons are shown or hidden by the user's Auditorium permissions and
            // enabled by mode and row count. For example, in View mode with three auditoriums,
            // View and Report are enabled while Edit and Delete are disabled.
            btnAddAuditorium.Visible = UserPrincipal.UserPermissions.AllowAccess(SecureObjectType.Auditorium, Permissions.Create);
            btnReportAuditorium.Enabled = gridView3.RowCount > 0;
            // These two check boxes are disabled in every mode.
            cb_Lab.Enabled = ebRoomForVerbalExam.Enabled = false;
            btnAddAuditorium.Enabled = IsNewMode || IsEditMode;
            rgStuffVidecontrol.Properties.ReadOnly = CurrentMode == ControlMode.View;
            btnView.Enabled = gridView3.RowCount > 0;
            btnView.Visible = UserPrincipal.UserPermissions.AllowAccess(SecureObjectType.Auditorium, Permissions.Read);
            btnSaveEditAuditorium.Enabled = gridView3.RowCount > 0 && CurrentMode != ControlMode.View;
            btnSaveEditAuditorium.Visible = UserPrincipal.UserPermissions.AllowAccess(SecureObjectType.Auditorium, Permissions.Modify);
            btnDeleteAuditorium.Enabled = gridView3.RowCount > 0 && CurrentMode != ControlMode.View;
            btnDeleteAuditorium.Visible = UserPrincipal.UserPermissions.AllowAccess(SecureObjectType.Auditorium, Permissions.Delete);

            // Outside View mode, focus goes to the first editor of the open tab: the station name
            // on tab 0 or the address editor on tab 1.
            if (mode != ControlMode.View)
            {
                if (tab_SWOS.SelectedTabPageIndex == 0) tbStationName.Focus();
                if (tab_SWOS.SelectedTabPageIndex == 1) addressButtonEdit.Focus();
                if (IsRowSelected)
                {
                    // The SWOS delete button is locked when Locker reports any state other than
                    // NotLocked for the selected station.
                    swosAppointmentControl.LockDeleteButton = Locker.IsStationLocked(SelectedRow.Id) != LockType.NotLocked;
                }
            }
            // Both appointment controls are fully disabled in View and New modes and enabled in
            // Edit mode.
            swosAppointmentControl.DisableAll(IsViewMode || IsNewMode);
            swoeAppointmentControl.DisableAll(IsViewMode || IsNewMode);
        }

        /// <summary>
        /// Ctrl+M adds a station only in View mode and only when creation is allowed. The method
        /// still returns true when those checks fail, so Ctrl+M never reaches the base handler,
        /// while all other keys go to base processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.M:
                    if (CurrentMode == ControlMode.View && AllowCreate)
                        btnAddStationOU_Click(this, null);
                    break;

                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            return true;
        }

        public override void SetSource<T>(RbdBinding<T> source, Guid? rowId)
        {
            // Base binding happens first, then the SWOE exam filter is cleared so a filter set for
            // earlier data does not remain.
            base.SetSource(source, rowId);
            swoeAppointmentControl.ClearExamFilter();
        }

        #region Properties

        public Guid? MOYONumber { get => moyoNumber; set => moyoNumber = value; }

        /// <summary>
        /// Write-only: assigning the array rebinds the participant grid directly.
        /// </summary>
        public StationParticipantEntity[] StationParticipants
        {
            set => StationParticipantGrid.DataSource = value;
        }

        #region SWOS

        /// <summary>
        /// Write-only: the list is bound into the points-of-check lookup through the Bind
        /// extension.
        /// </summary>
        public List<INameEntity<Guid>> PCentersList { set => ddlPCenters.Bind(value); }

        public List<INameEntity<Int32>> TimeZoneList
        {
            // The getter reads the lookup's data source back; the as cast gives null when nothing
            // of that list type is bound.
            get => cbTimeZone.Properties.DataSource as List<INameEntity<Int32>>;
            set => cbTimeZone.Bind(value);
        }

        /// <summary>
        /// Reads EditValue as a nullable int, so an empty editor gives null, and assigning null
        /// clears the selection.
        /// </summary>
        public Int32? SelectedTimeZone { get => (int?)cbTimeZone.EditValue; set => cbTimeZone.EditValue = value; }

        public IList<AuditoryEntity> AuditoriumsList
        {
            get
            {
                // When no data source is bound yet, an empty list is created and bound, so callers
                // can add auditoriums to the result.
                if (gridAuditoriums.DataSource == null)
                    gridAuditoriums.DataSource = new List<AuditoryEntity>();
                // Returns null if the bound source is not an IList<AuditoryEntity>.
                return gridAuditoriums.DataSource as IList<AuditoryEntity>;
            }
            set
            {
                // After rebinding, the button states are recomputed with the same rules as
                // SwitchToMode, because the row count may have changed. An empty list disables all
                // four buttons, and in View mode Edit and Delete stay disabled even when rows
                // exist.
                gridAuditoriums.DataSource = value;
                btnView.Enabled = gridView3.RowCount > 0;
                btnReportAuditorium.Enabled = gridView3.RowCount > 0;
                btnSaveEditAuditorium.Enabled = gridView3.RowCount > 0 && CurrentMode != ControlMode.View;
                btnDeleteAuditorium.Enabled = gridView3.RowCount > 0 && CurrentMode != ControlMode.View;
            }
        }

        // возвращает аудиторию
        public AuditoryEntity SelectedAuditory => gridView3.SelectedRowsCount > 0 ?
            gridView3.GetRow(gridView3.GetSelectedRows()[0]) as AuditoryEntity : null;

        #endregion

        #endregion
    }
}
