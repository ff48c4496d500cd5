/*
 * Drives the screen for distributing exam participants among exam points (PPE). It keeps the
 * participant and point lists in step with a shared exam filter and a local government or area
 * selector. Any change to a filter option disables the main panel and shows the filter-changed
 * overlay until a new search runs. A search pushes the filter's form, test type and subject into
 * the embedded appointment control and then raises OnSearch. Changes reported by that control
 * update the counters for places still needed and places free.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Common.FilterEntity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common;
using RBD.Common.Attributes;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Client.Domain;
using RBD.Client.Domain.Helpers;
using RBD.Client.Forms.Dialogs;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Распределение участников
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.DistributionParticipants, AvailablePermissions = Permissions.Assign)]
    public partial class ParticipantsPPEAppointment : UserControlPlanning, IParticipantsPPEAppointment
    {
        #region Constants, fields and properties

        /// <summary>
        /// Height in pixels that the special filter panel takes inside dockPanel2; the constructor
        /// subtracts it when that panel is hidden.
        /// </summary>
        private const int addonFilter = 29;

        private bool lockExamDate;

        private int currentSubject;

        private System.ComponentModel.IContainer components = null;

        private EventHandler<CustomEventArgs<List<PPEAutomaticEntity>>> onAutomaticAppointment;
        private bool replaceAppointment;
        private bool labOnly;

        private DevExpress.XtraEditors.RadioGroup radioParticipant;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit notAppoint;
        private DevExpress.XtraEditors.TextEdit participantSelected;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.CheckEdit participantLimit;
        private System.Windows.Forms.Button checkSelectAll;
        private System.Windows.Forms.Button checkUnSelect;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.RadioGroup radioGroupType;
        private DevExpress.XtraEditors.LookUpEdit cb_Subjects;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton bt_HasAppointCache;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.LookUpEdit cb_ExamDates;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.CheckEdit ppeLimit;
        private DevExpress.XtraEditors.RadioGroup radioPPE;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TextEdit ppePlaceFree;
        private DevExpress.XtraEditors.TextEdit ppeNeedPlace;
        private System.Windows.Forms.Label label8;
        private RBD.Client.Forms.Controls.ControlCommon.ParticipantsPPEAppointmentControl participantsPPEAppointmentControl11;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraEditors.RadioGroup r_subjectList;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private System.Windows.Forms.Label label5;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector addonPPEFilter;
        private DevExpress.XtraEditors.RadioGroup cb_selectorType;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel3;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private DevExpress.XtraEditors.PanelControl panel6;
        private System.Windows.Forms.Button bt_cancelAppointParticipant;
        private System.Windows.Forms.Button checkButton1;
        private System.Windows.Forms.Button checkButton2;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.PanelControl pn_mainPanel;
        private DevExpress.XtraEditors.LookUpEdit cb_AppointType;
        private DevExpress.XtraEditors.PanelControl p_AppointType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl p_AppointButtons;
        private System.Windows.Forms.Button bt_cancelAppointPPE;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private RBD.Client.Forms.Controls.ControlCommon.TransparentPanel pn_infoParticipant;
        private DevExpress.XtraEditors.LabelControl l_info;
        private RBD.Client.Forms.Controls.ControlCommon.TransparentPanel pn_infoStation;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private RBD.Client.Forms.Controls.ControlCommon.TransparentPanel pn_FilterChange;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.PanelControl pn_SpesialFilter;
        private DevExpress.XtraTreeList.TreeList treeList2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;
        private DevExpress.XtraEditors.TextEdit tbAppoint;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.TextEdit tbTotal;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private System.Windows.Forms.GroupBox gbExamFormaCode;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private DevExpress.XtraEditors.LookUpEdit lookUpExamFormat;
        private DevExpress.XtraEditors.CheckEdit onlyGiaAllowedCheckEdit;

        /// <summary>
        /// Public accessor over currentSubject; the shown code neither reads nor writes it anywhere
        /// else.
        /// </summary>
        public int CurrentSubject
        {
            get { return currentSubject; }
            set{currentSubject = value;}
        }

        /// <summary>
        /// Participants chosen for distribution, keyed by participant Guid, so the same participant
        /// can't be added twice.
        /// </summary>
        readonly Dictionary<Guid, ParticipantAppointmentEntity> SelectedParticipants = new Dictionary<Guid, ParticipantAppointmentEntity>();
        /// <summary>
        /// Participants that already have an appointment and are selected; they are counted only
        /// when ReplaceAppointment is on.
        /// </summary>
        readonly Dictionary<Guid, ParticipantAppointmentEntity> SelectedParticipantsAppointed = new Dictionary<Guid, ParticipantAppointmentEntity>();

        /// <summary>
        /// Все выбранные участники (те, что до этого распределены и выбраны для распределения)
        /// </summary>
        private IEnumerable<ParticipantAppointmentEntity> AllSelectedParticipants
        {
            // Union drops entries that compare equal, so an entity found in both dictionaries is
            // returned once; with ReplaceAppointment off, already appointed participants are left
            // out entirely.
            get { return ReplaceAppointment ? SelectedParticipants.Values.Union(SelectedParticipantsAppointed.Values) : SelectedParticipants.Values; }
        }

        #endregion

        public ParticipantsPPEAppointment()
        {
            InitializeComponent();
            // Fill docking makes the filter-changed overlay cover its whole container whenever it
            // is shown.
            pn_FilterChange.Dock = DockStyle.Fill;
            Text = "Распределение участников";
            pn_SpesialFilter.Visible = Key.IsValnoren;
            // When the special filter panel is hidden for a user who is not VALNOREN, the dock panel
            // shrinks by addonFilter pixels (29). For example, a panel 200 high becomes 171, so no
            // empty gap is left.
            if (!Key.IsValnoren) dockPanel2.Size = new Size(dockPanel2.Size.Width, dockPanel2.Size.Height-addonFilter);
            Resize();

            // Counts reported by the embedded appointment control go straight into the needed and
            // free place counters.
            participantsPPEAppointmentControl11.OnChanged += participantsPPEAppointmentControl1_OnChanging;

            // Each of these option changes makes the current participant and point lists stale, so
            // all of them share one handler that forces a new search.
            radioParticipant.SelectedIndexChanged += ClearParticioantAndPpeListForNewSeach;
            radioPPE.SelectedIndexChanged += ClearParticioantAndPpeListForNewSeach;
            participantLimit.CheckedChanged += ClearParticioantAndPpeListForNewSeach;
            onlyGiaAllowedCheckEdit.CheckedChanged += ClearParticioantAndPpeListForNewSeach;
            ppeLimit.CheckedChanged += ClearParticioantAndPpeListForNewSeach;
            lookUpExamFormat.EditValueChanged += ClearParticioantAndPpeListForNewSeach;
        }

        private void ParticipantsPPEAppointment_Load(object sender, EventArgs e)
        {
            // Without a shared filter, none of the filter wiring below runs; only the appointment
            // type list and the addon selector are set up.
            if (ExamFilter != null)
            {
                // The local selection starts from the shared filter's governments and areas, so
                // the first search uses the same scope.
                AddonPPEGovernments = ExamFilter.Governments;
                AddonPPEAreas = ExamFilter.Areas;
                addonPPEFilter.Text = ExamFilter.DisplayText;
                // The enum value is used directly as the radio index, so the filter types must
                // keep the order the selector uses: 0 for governments, 1 for areas.
                cb_selectorType.SelectedIndex = (int)ExamFilter.SelectedType;
                // This handler syncs the selector; the second handler on the same event, added
                // below, disables the main panel.
                ExamFilter.OnGovernmentAreaChange += ExamFilter_OnGovernmentAreaChange;
                ExamFilter.OnClear += (a, b) =>
                    {
                        // The filter can become null after these lambdas are attached, so each one
                        // checks it again before touching the screen.
                        if (ExamFilter == null) return;
                        Clear();
                        FillSubjectList();
                    };
                ExamFilter.OnSubjectChange += (a, b) =>
                                                  {
                                                      if (ExamFilter == null)
                                                          return;
                                                      // A subject change hides both info panels and locks
                                                      // the main panel until the user searches again.
                                                      pn_infoParticipant.Visible = pn_infoStation.Visible = false;
                                                      pn_mainPanel.Enabled = false;
                                                      FillSubjectList();
                                                      pn_FilterChange.Visible = true;
                                                  };
                // Subject list changes are hooked here rather than in the constructor, so they
                // invalidate the lists only when a shared filter exists.
                r_subjectList.SelectedIndexChanged += ClearParticioantAndPpeListForNewSeach;
                ExamFilter.OnGovernmentAreaChange += (a, b) =>
                                                         {
                                                             pn_mainPanel.Enabled = false;
                                                             pn_FilterChange.Visible = true;
                                                         };
                ExamFilter.OnSearch += ExamFilter_OnSearch;
                FillSubjectList();
                // The overlay is hidden after the first fill, so the screen opens without asking
                // for a new search.
                pn_FilterChange.Visible = false;
            }
            // The appointment type combo lists every ParticipantsAppointmentType value with its
            // description, and the first value, 0, is preselected.
            var apptype = EnumExtensions.ToEnumList(typeof(ParticipantsAppointmentType));
            cb_AppointType.Bind(apptype, "Value", "Description");
            cb_AppointType.EditValue = 0;
            addonPPEFilter.OnSelect += Selector_OnSelect;
            // The dictionary dialog is set up on each click, because the selector type can change
            // between clicks; indexes other than 0 and 1 leave the current presenter in place.
            addonPPEFilter.OnClick += (a, b) =>
                                          {
                                              switch (cb_selectorType.SelectedIndex)
                                              {
                                                  case 0:
                                                      addonPPEFilter.Title = "Справочник МСУ";
                                                      addonPPEFilter.Presenter =
                                                          new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog),Key.RegionCode,true);
                                                      // The dialog opens with the current local selection
                                                      // already checked.
                                                      addonPPEFilter.SetSelectedValue(AddonPPEGovernments);
                                                      break;
                                                  case 1:
                                                      addonPPEFilter.Title = "Справочник АТЕ";
                                                      addonPPEFilter.Presenter =
                                                          new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog),Key.RegionCode,true);
                                                      addonPPEFilter.SetSelectedValue(AddonPPEAreas);
                                                      break;
                                              }
                                          };
        }

        /// <summary>
        /// The plain EventHandler signature lets radio groups, check boxes and lookups all share
        /// this handler.
        /// </summary>
        private void ClearParticioantAndPpeListForNewSeach(object sender, EventArgs e)
        {
            pn_mainPanel.Enabled = pn_infoParticipant.Visible = pn_infoStation.Visible = false;
            pn_FilterChange.Visible = true;
            // The exam format list is refreshed here because the option that just changed may have
            // changed the selected subject.
            FillExamFormatCodes();
        }

        /// <summary>
        /// Заполнение справочника ЗФ
        /// Для предмета ГВЭ по русскому языку - российский
        /// Для остальных ГВЭ - общие
        /// </summary>
        private void FillExamFormatCodes()
        {
            // Format codes come from the GVE format enum values that carry the marker attribute
            // for the current subject: the Russian set for the GVE Russian subject, the common set
            // otherwise.
            var gveCodes = new List<INameEntity<int>>();
            if(SelectedMainSubject == DatSubjects.GveRussianSubjectCode)
                gveCodes.AddRange(ExamFormatCodeHelper
                    .GetGveFormats<RussianGveFormatAttribute>()
                    .Select(x => new NameEntity<int>((int)x, x.GetDescription())).OfType<INameEntity<int>>());
            else
                gveCodes.AddRange(ExamFormatCodeHelper
                    .GetGveFormats<CommonGveFormatAttribute>()
                    .Select(x => new NameEntity<int>((int)x, x.GetDescription())).OfType<INameEntity<int>>());
            // The 'as' cast gives null when nothing is bound yet, so the first call always binds.
            var dataSource = lookUpExamFormat.Properties.DataSource as List<INameEntity<int>>;
            // The list is rebound only when its ID set differs, so the user's chosen format
            // survives refreshes that change nothing.
            if (dataSource == null || !dataSource.Select(x => x.ID).IsCollectionsEquals(gveCodes.Select(x => x.ID)))
            {
                // The handler is detached while binding; otherwise setting EditValue would call
                // ClearParticioantAndPpeListForNewSeach, which calls this method again and shows
                // the overlay.
                lookUpExamFormat.EditValueChanged -= ClearParticioantAndPpeListForNewSeach;
                lookUpExamFormat.Bind(gveCodes);
                // An empty code list leaves EditValue untouched.
                if (gveCodes.Any())
                {
                    lookUpExamFormat.EditValue = gveCodes.First().ID;
                }
                lookUpExamFormat.EditValueChanged += ClearParticioantAndPpeListForNewSeach;
            }
        }

        /// <summary>
        /// Открытие формы для выбора участников
        /// </summary>
        private void ExamFilter_OnSearch(object sender, EventArgs e)
        {
            // The overlay is removed and the panel enabled before the null check, so the screen
            // unlocks even when no filter is set.
            pn_FilterChange.Visible = false;
            pn_mainPanel.Enabled = true;

            if (ExamFilter == null) return;

            participantsPPEAppointmentControl11.GiaForm = ExamFilter.GiaForm;
            participantsPPEAppointmentControl11.TestType = ExamFilter.TestType;
            participantsPPEAppointmentControl11.SubjectCode = SelectedMainSubject;
            // GVE mode is on only when the configuration is not GIA-9 distribution and the
            // filter's test type is GVE.
            participantsPPEAppointmentControl11.IsGveExam = !UserControlBase.ConfigService.IsDistribGia9 && ExamFilter.TestType == TestTypeCode.Gve;

            // Without a selected main subject the search is not raised; the user gets a message
            // asking to choose an exam instead.
            if (SelectedMainSubject.HasValue)
            {
                FillExamFormatCodes();
                // The null check skips raising the event when nothing has subscribed to OnSearch.
                if (OnSearch != null)
                    OnSearch(this, new EventArgs());
            }
            else
            {
                XtraMessageBox.Show(this, "Необходимо выбрать экзамен для распределения", "Экзамен не выбран", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Mirrors a government or area change made in the shared filter into the local selector
        /// and the AddonPPE arrays.
        /// </summary>
        private void ExamFilter_OnGovernmentAreaChange(object sender, CustomEventArgs<ExamMainFilterType> e)
        {
            if (ExamFilter != null)
            {
                cb_selectorType.SelectedIndex = (int)e.Argument;
                // Area mode preselects the filter's areas; any other type preselects its
                // governments.
                addonPPEFilter.SetSelectedValue(e.Argument == ExamMainFilterType.Area
                                                    ? ExamFilter.Areas
                                                    : ExamFilter.Governments);
                addonPPEFilter.Text = ExamFilter.DisplayText;
                AddonPPEGovernments = ExamFilter.Governments;
                AddonPPEAreas = ExamFilter.Areas;
            }
        }

        /// <summary>
        /// Government scope for choosing points; the selector fills it when index 0 is chosen.
        /// </summary>
        public Guid[] AddonPPEGovernments { get; private set; }

        /// <summary>
        /// Area scope for choosing points; it is emptied whenever a government selection is made.
        /// </summary>
        public Guid[] AddonPPEAreas { get; private set; }

        /// <summary>
        /// The selector passes the dialog's DialogResult as the sender, not a control; the cast
        /// further down depends on that.
        /// </summary>
        private void Selector_OnSelect(object sender, EventArgs e)
        {
            switch (cb_selectorType.SelectedIndex)
            {
                case 0:
                    // Choosing governments clears the area scope, so only one kind of restriction
                    // is active at a time.
                    AddonPPEGovernments = addonPPEFilter.Selections.Cast<Guid>().ToArray();
                    AddonPPEAreas = new Guid[0];
                    break;
                case 1:
                    // When the selector works by area, a user who is not VALNOREN is still limited to
                    // their own MOYOId government. An VALNOREN user gets no government restriction.
                    if (!Key.IsValnoren)
                    {
                        AddonPPEGovernments = new[] { Key.MOYOId };
                    }
                    else
                    {
                        AddonPPEGovernments = new Guid[0];
                    }
                    AddonPPEAreas = addonPPEFilter.Selections.Cast<Guid>().ToArray();
                    break;
            }
            var result = (DialogResult)sender;
            // Yes runs the search at once with the new scope; any other result only marks the
            // lists as stale.
            if (result == DialogResult.Yes)
            {
                if (ExamFilter != null)
                    ExamFilter_OnSearch(this, e);
            }
            else
            {
                pn_mainPanel.Enabled = false;
                pn_FilterChange.Visible = true;
            }
        }

        #region Events

        /// <summary>
        /// The argument is a change in assigned places: with 120 places needed and an argument of
        /// 30, PPENeedPlace becomes 90, and a negative argument raises it.
        /// </summary>
        void participantsPPEAppointmentControl1_OnChanging(object sender, CustomEventArgs<int> e)
        {
            PPENeedPlace -= e.Argument;
            // Free places are recounted from scratch over the currently selected points: two
            // points with free volumes 10 and 15 show "25".
            ppePlaceFree.Text = PPEControl.GetSelectedPPE.Sum(p => GetStationFreeVolume(p)).ToString();
        }

        #endregion
    }
}
