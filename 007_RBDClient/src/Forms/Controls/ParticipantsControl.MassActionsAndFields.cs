/*
 * Runs bulk actions for the participants chosen in the grid: changing OY, printing passes, setting
 * pass issue dates and mass editing. It passes toolbar and button clicks on to outside subscribers
 * as events that carry participant ids. It also exposes the card's form fields as properties that
 * read and write the mainInfo and paramInfo sub-controls. After each modal bulk dialog closes, the
 * card is reloaded only if the active tab is the one that dialog affects. UpdateExamCount gathers
 * extra per-participant info, plus marks when the Exams tab with results is open, and starts a
 * thread on SetParticipantCount, which marshals back to the UI thread before writing the info onto
 * grid rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using PerpetuumSoft.Reporting.Components;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Services;
using RBD.Client.Extensions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.Forms.Controls.ParticipantControls.MVP;
using RBD.Client.Forms.Reporting;
using RBD.Client.Forms.Reporting.Planing;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Properties;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls
{
    // One SecureAccess per class: this piece's other-version attribute is kept as a comment; the class's is in ParticipantsControl.cs.
    // [SecureAccess(ObjectType = SecureObjectType.Participants,
    // AvailablePermissions = Permissions.Create | Permissions.Change | Permissions.Delete,
    // CanRestore = true)]
    public partial class ParticipantsControl : UserControlBasePager, IParticipants
    {
        /// <summary>
        /// Opens the OY change dialog for the chosen rows. The presenter's Refresh event and the
        /// government id are set before the modal ShowDialog, so both are in effect while the
        /// dialog runs.
        /// </summary>
        private void MassChangeOY()
        {
            MassChangeOYDialogPresenter presenter = new MassChangeOYDialogPresenter(typeof(MassChangeOYDialog),
                                                                                    SelectedItems);
            presenter.Refresh += RaiseEventRefresh;
            presenter.SetGovernmentId(MOYONumber);
            presenter.CurrentView.ShowDialog(this);
        }

        /// <summary>
        /// Reads the card page kind from the Tag of the active tab. The cast needs that Tag to hold
        /// a ParticipantCardPages value.
        /// </summary>
        private ParticipantCardPages SelectedTabPage
        {
            get
            { return (ParticipantCardPages)xtraTabControl1.SelectedTabPage.Tag; }
        }

        /// <summary>
        /// Shows the pass report dialog modally for the chosen participants. After it closes, the
        /// card is reloaded only if the Opus tab is active, and other tabs are left as they were.
        /// </summary>
        private void OpusMassPassPrint()
        {
            OpusMassPassPresenter presenter =
                new OpusMassPassPresenter(typeof(OpusPassReportDialog), SelectedItems);

            presenter.CurrentView.ShowDialog(this);

            if (SelectedTabPage == ParticipantCardPages.Opus)
            {
                RefreshSelectedTabPage();
            }
        }

        /// <summary>
        /// Works like OpusMassPassPrint with a different presenter and view, but the reload depends
        /// on the ExamOnStation tab.
        /// </summary>
        private void MassPassPrint()
        {
            MassPassPresenter presenter =
                new MassPassPresenter(typeof(PassReportDialog), SelectedItems);

            presenter.CurrentView.ShowDialog(this);

            if (SelectedTabPage == ParticipantCardPages.ExamOnStation)
            {
                RefreshSelectedTabPage();
            }
        }

        /// <summary>
        /// Uses the same presenter type as OpusMassPassIssueDate; the two differ only in the view
        /// type passed in and the tab that triggers the reload.
        /// </summary>
        private void MassPassIssueDate()
        {
            PassIssueDatePresenter presenter =
                new PassIssueDatePresenter(typeof(PassIssueDateDialog), SelectedItems);

            presenter.CurrentView.ShowDialog(this);

            if (SelectedTabPage == ParticipantCardPages.ExamOnStation)
            {
                RefreshSelectedTabPage();
            }
        }

        private void OpusMassPassIssueDate()
        {
            PassIssueDatePresenter presenter =
                new PassIssueDatePresenter(typeof(OpusPassIssueDateDialog), SelectedItems);

            presenter.CurrentView.ShowDialog(this);

            if (SelectedTabPage == ParticipantCardPages.Opus)
            {
                RefreshSelectedTabPage();
            }
        }

        /// <summary>
        /// Builds the mass-edit dialog from the region code, the two numbers, the current row and
        /// the pager. The dialog is created hidden and shown modally, and each participant it adds
        /// or updates is sent to p_OnParticipantAddUpdate as it happens.
        /// </summary>
        private void toolbar_ToolbarMass(object sender, EventArgs e)
        {
            RbdParticipants selectedParticipant = SelectedRow;
            var regionId = Key.RegionCode;
            ParticipantMassDialog participantDialog = new ParticipantMassDialog(regionId, MOYONumber, OYNumber, selectedParticipant,
                                                                                Pager) { Visible = false };

            participantDialog.AttachEventUpdate(p_OnParticipantAddUpdate);

            if (participantDialog.ShowDialog(this) == DialogResult.OK)
            {
            }

            // Runs whatever result the dialog returned, so the control is usable again and its
            // info is reloaded even after a cancel.
            this.Enabled = true;
            PopulateInfo();
        }

        private void p_OnParticipantAddUpdate(object sender, CustomEventArgsSecondArgument<RbdParticipants, int?> e)
        {
            // UpdateRowGrid adds or replaces the row and reloads that one participant's extra
            // info, so the grid reflects each change as the dialog makes it.
            UpdateRowGrid(e.Argument);
            if (SelectedRow == e.Argument)
            {
                ///Если обновляется текущий участник, обновляем все вкладки
                ClearCache();
                PopulateInfoAllPages();
            }
        }

        private void toolbar_ToolbarFindDouble(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached; the filtering itself happens in the
            // subscriber.
            if (OnDublicateFilter != null) OnDublicateFilter(this, e);
        }

        private void toolbar_ToolbarFindByCSV(object sender, EventArgs e)
        {
            if (OnFindByCSVFilter != null) OnFindByCSVFilter(this, e);
        }

        /// <summary>
        /// Copies the new Choose check state into the row object while the cell is still being
        /// edited, then refreshes the view so the grid shows it at once. Other columns, and rows
        /// that are not StationExamSubjectEntity, are ignored. The cast needs e.Value to be a bool.
        /// </summary>
        private void gridViewStationWorkers_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var user = gridViewStationWorkers.GetRow(e.RowHandle) as StationExamSubjectEntity;
            if (user != null && e.Column.FieldName == "Choose")
            {
                user.Choose = (bool)e.Value;
                gridViewStationWorkers.RefreshData();
            }
        }

        private void paramInfo_OnSchoolChanged(object sender, EventArgs e)
        {
        }

        public event Action<CustomHandlerOutValue<RbdParticipants, bool>> OnCheckCompare;

        /// <summary>
        /// Result is preset to true, so a subscriber only has to set it to false to veto. If it is
        /// still true after the event, the card is hidden by switching to Invisible mode.
        /// </summary>
        private void GridController_OnCheckCompare(object sender, CustomHandlerOutValue<RbdParticipants, bool> e)
        {
            e.Result = true;
            OnCheckCompare(e);
            if (e.Result) SwitchToMode(ControlMode.Invisible);
        }

        protected override string ReportName
        {
            get { return "ParticipantCardReport"; }
        }

        /// <summary>
        /// Raises OnRestore for the focused participant when a row is selected. The card is then
        /// hidden only when at least one station exam is selected and all of them are: 3 of 3 hides
        /// it, 2 of 3 keeps it, and 0 of 0 keeps it.
        /// </summary>
        private void btRestore_Click(object sender, EventArgs e)
        {
            if (IsRowSelected) OnRestore(this, new CustomEventArgs<Guid>(SelectedRow.Id));
            if (SelectedParticipantExamsOnStation.Count > 0 && SelectedParticipantExamsOnStation.Count == ParticipantExamsOnStation.Count) SwitchToMode(ControlMode.Invisible);
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // A null DoublesList counts as empty. Only items whose Choose flag is set contribute
            // their ParticipantID, and the event is raised only when at least one is chosen.
            var Ids = DoublesList != null ? DoublesList.Where(x => x.Choose).Select(x => x.ParticipantID) : new List<Guid>();
            if (Ids.Any()) OnRestoreItems(this, new CustomEventArgs<List<Guid>>(Ids.ToList()));
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            var participant = gridViewDoubles.GetFocusedRow() as ParticipantDublicationItemExt;

            if (participant != null)
            {
                // Finds the school by the region code and the row's school code converted to int.
                // Both the participant id and the school id go to OnOpenCard, so the subscriber
                // can open the card in that school's context.
                var school = RbdSchools.Find(Key.RegionCode, participant.SchoolCode.To<int>());
                OnOpenCard(this, new CustomEventArgsSecondArgument<Guid, Guid>(participant.ParticipantID, school.Id));
            }
            else
            {
                // With no focused duplicate row, a message is shown instead of raising an event.
                XtraMessageBox.Show(this, "Участник не выбран");
            }
        }

        private void bt_SelectAll_Click(object sender, EventArgs e)
        {
            GridControlExtension.SelectAllItems(gcParticipantExamOnStation);
        }

        private void bt_UnselectAll_Click(object sender, EventArgs e)
        {
            GridControlExtension.UnselectAllItems(gcParticipantExamOnStation);
        }

        private void cancelAppointment_Click(object sender, EventArgs e)
        {
            // Takes the focused row of participantView directly rather than SelectedRow; with no
            // focused participant, no event is raised.
            var participantResults = participantView.GetFocusedRow() as RbdParticipants;
            if (participantResults != null)
            {
                OnCancelAppointment(this, new CustomEventArgs<Guid>(participantResults.Id));
            }
        }

        private void btPrintPass_Click(object sender, EventArgs e)
        {
            if (IsRowSelected)
            {
                OnPrintPass(this, new CustomEventArgs<Guid>(SelectedRow.Id));
                // Once the subscriber has handled the print, the active tab is reloaded whichever
                // tab it is, unlike the mass print methods, which check the tab first.
                RefreshSelectedTabPage();
            }
        }

        private void btPrintOpusPass_Click(object sender, EventArgs e)
        {
            if (IsRowSelected)
            {
                OnPrintOpusPass(this, new CustomEventArgs<Guid>(SelectedRow.Id));
                RefreshSelectedTabPage();
            }
        }

        /// <summary>
        /// After the base binds the source and focuses rowId, this re-enables the grid's navigator.
        /// For a non-empty source it loads extra info for every id in the source and refreshes the
        /// card; an empty source skips both.
        /// </summary>
        public override void SetSource<T>(RbdBinding<T> source,
                                          Guid? rowId)
        {
            base.SetSource(source, rowId);
            gridControl1.EmbeddedNavigator.Enabled = true;

            if (source.Any())
            {
                UpdateExamCount(source.Select(x => x.Id).ToArray());
                PopulateInfo();
            }
        }

        /// <summary>
        /// Returns the binding the grid controller currently holds, not a copy made here.
        /// </summary>
        public RbdBinding<RbdParticipants> ParticipantsList
        {
            get { return GridController.GetSource<RbdParticipants>(); }
        }

        /// <summary>
        /// Leaves card mode first, when not already Invisible, and then focuses the grid row with
        /// the given id.
        /// </summary>
        public void SelectRow(RbdParticipants row)
        {
            if (CurrentMode != ControlMode.Invisible)
            {
                SwitchToMode(ControlMode.Invisible);
            }

            GridController.SetFocusedRowById(row.Id);
        }

        public void UpdateRowGrid(RbdParticipants row)
        {
            GridController.AddOrUpdateRow(row);
            UpdateExamCount(new[] { row.Id });
        }

        public event EventHandler OnDublicateFilter;

        public event EventHandler OnFindByCSVFilter;

        public event EventHandler OnCheckUnblockedParticipants;

        public event EventHandler OnShowDropoutParticipants;

        private String _comment;

        /// <summary>
        /// Setting a non-empty value turns on the comment flag in both sub-controls, and null or ""
        /// turns it off. The getter returns the stored field unchanged.
        /// </summary>
        public String Comment
        {
            get { return _comment; }
            set
            {
                _comment = value;
                mainInfo.HasComment = paramInfo.HasComment = !String.IsNullOrEmpty(Comment);
            }
        }

        public event EventHandler<CustomEventArgs<Guid>> OnCancelAppointment;

        public event EventHandler<CustomEventArgs<Guid[]>> OnDeleteGroup;

        public event EventHandler<CustomEventArgs<Guid>> OnRestore;

        public event EventHandler<CustomEventArgs<List<Guid>>> OnRestoreItems;

        public event EventHandler<CustomEventArgsSecondArgument<Guid, Guid>> OnOpenCard;

        public event EventHandler<CustomEventArgs<Guid>> OnPrintPass;

        public event EventHandler<CustomEventArgs<Guid>> OnPrintOpusPass;

        /// <summary>
        /// Fetches extra info for the given ids on the calling thread. Marks are fetched only when
        /// the Exams tab is active and ResultsTab is visible; otherwise they stay null, and the row
        /// update then leaves rbdmarks alone.
        /// </summary>
        public void UpdateExamCount(Guid[] participantId)
        {
            var dopInfo = ParticipanDopInfo.GetParticipantsDopInfo(participantId);

            IList<RBD.Client.Common.Entity.Tuple<int, int, string, Guid>> marks = null;
            if (SelectedTabPage == ParticipantCardPages.Exams)
            {
                if (ResultsTab.PageVisible)
                {
                    marks = vResMarks.FindByparticipant(participantId);
                }
            }

            // The argument is a two-item array, extra info first and marks second, and
            // SetParticipantCount unpacks it in that order. Its first step Invokes back onto the
            // UI thread.
            Thread t = new Thread(SetParticipantCount);
            t.Start(new object[] { dopInfo, marks });
        }

        private void SetParticipantCount(object datasource)
        {
            // Called on a worker thread; the grid work is passed to the UI thread. Any exception is
            // logged here rather than left unhandled, which would end the process.
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke(new Action<object>(SetParticipantCount), datasource);
                    return;
                }

                // Items are unpacked by position. A missing or empty extra-info array ends the
                // method with no row changes.
                var items = datasource as object[];
                var dopInfoes = items[0] as ParticipanDopInfo[];
                var marks = items[1] as IList<RBD.Client.Common.Entity.Tuple<int, int, string, Guid>>;
                if (dopInfoes == null || dopInfoes.Length <= 0) return;

                var invokeitems = new Dictionary<int, ParticipanDopInfo>();

                // Visits handles 0 to RowCount-1 and skips invalid ones. The work for each row
                // happens only while a row is selected in the grid.
                for (int row = 0; row < participantView.RowCount; row++)
                {
                    if (!participantView.IsValidRowHandle(row))
                    {
                        continue;
                    }

                    if (IsRowSelected)
                    {
                        // Matches extra info to the row by participant id; a row with no match
                        // keeps its existing DopInfo.
                        var rowDop = dopInfoes.FirstOrDefault(x => x.ParticipantId == GetRowByHandle(row).Id);

                        if (marks != null)
                        {
                            // Rebuilds the selected participant's rbdmarks from scratch, using
                            // marks whose X4 equals its id, keyed by X1 with X2 as text. For
                            // duplicate keys the first one wins: marks (5,4) and then (5,3) give
                            // {5: "4"}.
                            SelectedRow.rbdmarks = new Dictionary<int, string>();
                            foreach (var m in marks.Where(x => x.X4 == SelectedRow.Id))
                            {
                                if (!SelectedRow.rbdmarks.ContainsKey(m.X1)) SelectedRow.rbdmarks.Add(m.X1, m.X2.ToString());
                            }
                        }

                        if (rowDop != null) GetRowByHandle(row).DopInfo = rowDop;
                        if (rowDop != null)
                        {
                            // Each handle is visited once per loop, so this Add never meets a key
                            // it already holds.
                            invokeitems.Add(row, rowDop);
                        }
                    }
                }

                if (InvokeRequired)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                    }));
                }
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error("Ошибка при подсчёте экзаменов участников", ex);
            }
        }

        /// <summary>
        /// GenderTypes and the properties after it, through CitizenshipSelected, pass straight
        /// through to mainInfo, which holds the values.
        /// </summary>
        public List<EnumDescription> GenderTypes
        {
            set { mainInfo.GenderTypes = value; }
        }

        public Guid? ParticipantId
        {
            get { return mainInfo.ParticipantId; }
            set { mainInfo.ParticipantId = value; }
        }

        public String ParticipantCode
        {
            get { return mainInfo.ParticipantCode; }
            // The value goes through ToAuthCodeFormat before it is stored, so reading the property
            // returns the formatted form, which may differ from the string that was set.
            set { mainInfo.ParticipantCode = value.ToAuthCodeFormat(); }
        }

        public String Surname
        {
            get { return mainInfo.Surname; }
            set { mainInfo.Surname = value; }
        }

        public String SecondName
        {
            get { return mainInfo.SecondName; }
            set { mainInfo.SecondName = value; }
        }

        public String ParticipantName
        {
            get { return mainInfo.ParticipantName; }
            set { mainInfo.ParticipantName = value; }
        }

        public String DocumentSeries
        {
            get { return mainInfo.DocumentSeries; }
            set { mainInfo.DocumentSeries = value; }
        }

        public String SnilsNumber
        {
            get { return mainInfo.SnilsNumber; }
            set { mainInfo.SnilsNumber = value; }
        }

        public string DocumentNumber
        {
            get { return mainInfo.DocumentNumber; }
            set { mainInfo.DocumentNumber = value; }
        }

        public Gender? Sex
        {
            get { return mainInfo.Sex; }
            set { mainInfo.Sex = value; }
        }

        public DateTime? BirthDay
        {
            get { return mainInfo.BirthDay; }
            set { mainInfo.BirthDay = value; }
        }

        public List<INameEntity<Int32>> DocumentType
        {
            get { return mainInfo.DocumentType; }
            set { mainInfo.DocumentType = value; }
        }

        public List<INameEntity<Int32>> CitizenshipParticipant
        {
            get { return mainInfo.CitizenshipParticipant; }
            set { mainInfo.CitizenshipParticipant = value; }
        }

        public Int32? DocumentTypeSelected
        {
            get { return mainInfo.DocumentTypeSelected; }
            set { mainInfo.DocumentTypeSelected = value; }
        }

        public Int32 CitizenshipSelected
        {
            get { return mainInfo.CitizenshipSelected; }
            set { mainInfo.CitizenshipSelected = value; }
        }

        /// <summary>
        /// Keeps its own reference to the list; the getter returns this field instead of reading
        /// paramInfo back.
        /// </summary>
        private List<INameEntity<int>> _regionList;

        public List<INameEntity<int>> RegionList
        {
            set
            {
                _regionList = value;
                paramInfo.RegionList = value;
            }
            get { return _regionList; }
        }

        /// <summary>
        /// HaveValidTest and the properties after it, up to IsVirtualSchool, pass through to
        /// paramInfo. Some of them are write-only.
        /// </summary>
        public bool HaveValidTest
        {
            get { return paramInfo.HaveValidTest; }
            set { paramInfo.HaveValidTest = value; }
        }

        public Int32? SelectedRegion
        {
            set { paramInfo.SelectedRegion = value; }
            get { return paramInfo.SelectedRegion; }
        }

        public Int32? RegionInDb
        {
            get { return paramInfo.RegionInDb; }
            set { paramInfo.RegionInDb = value; }
        }

        public LimitPotencial LimitPotencialTypeSelected
        {
            get { return paramInfo.LimitPotencialTypeSelected; }
            set { paramInfo.LimitPotencialTypeSelected = value; }
        }

        public GiaAccept GiaResultSelected
        {
            get { return paramInfo.GiaResultSelected; }
            set { paramInfo.GiaResultSelected = value; }
        }

        public Gia Gia
        {
            get { return paramInfo.Gia; }
            set { paramInfo.Gia = value; }
        }

        /// <summary>
        /// Shows or hides the station exam tab page.
        /// </summary>
        public bool VisibleExamOnStationPage
        {
            set { xtraTabPage5.PageVisible = value; }
        }

        public String SchoolOutcomingName
        {
            get { return paramInfo.SchoolOutcomingName; }
            set { paramInfo.SchoolOutcomingName = value; }
        }

        public Domain.Consolidation.MarksQueries.OpusExamResult OpusExamResult
        {
            set { paramInfo.OpusExamResult = value; }
        }

        public int SelectedRegionAnother
        {
            get { return paramInfo.SelectedRegionAnother; }
            set { paramInfo.SelectedRegionAnother = value; }
        }

        public String PClass
        {
            get { return paramInfo.PClass; }
            set { paramInfo.PClass = value; }
        }

        public List<INameEntity<int>> ParticipiantCategories
        {
            set { paramInfo.ParticipiantCategories = value; }
        }

        public List<INameEntity<int>> EducationForms
        {
            set { paramInfo.EducationForms = value; }
        }

        public Guid? SchoolsSelected
        {
            get { return paramInfo.SchoolsSelected; }
            set
            {
                // The participant id is set before the school, so paramInfo already knows the
                // participant, or Guid.Empty when no row is selected, by the time the school value
                // reaches it.
                paramInfo.Participant = IsRowSelected ? SelectedRow.Id : Guid.Empty;
                paramInfo.SchoolsSelected = value;
            }
        }

        public Guid[] SchoolParticipantsIds
        {
            get { return paramInfo.SchoolParticipantsIds; }
            set { paramInfo.SchoolParticipantsIds = value; }
        }

        public Int32? ParticipiantCategorySelected
        {
            get { return paramInfo.ParticipiantCategorySelected; }
            set { paramInfo.ParticipiantCategorySelected = value; }
        }

        public Int32? EducationFormSelected
        {
            get { return paramInfo.EducationFormSelected; }
            set { paramInfo.EducationFormSelected = value; }
        }

        public Guid? OutcomingSchool
        {
            get { return paramInfo.OutcomingSchool; }
            set { paramInfo.OutcomingSchool = value; }
        }

        public bool IsVirtualSchool
        {
            get { return paramInfo.IsVirtualSchool; }
            set { paramInfo.IsVirtualSchool = value; }
        }

        /// <summary>
        /// Holds field-by-field copies of the exam list last given to SubjectExamEntityList. These
        /// are separate objects from the presenter's set, so edits to the presenter's entities do
        /// not change them.
        /// </summary>
        public IList<SubjectExamEntity> OriginalExamEntityList { get; set; }

        public RbdBinding<SubjectExamEntity> SubjectsExamsList
        {
            get { return _examControlPresenter.SubjectsExamsList; }
        }

        public IEnumerable<SubjectExamEntity> SubjectExamEntityList
        {
            get { return _examControlPresenter.SubjectExamEntityList; }
            set
            {
                // With no selected row, the incoming value is ignored and both the presenter's set
                // and the copy are reset to empty.
                if (!IsRowSelected)
                {
                    OriginalExamEntityList = new List<SubjectExamEntity>();
                    _examControlPresenter.SubjectExamEntityList = new HashSet<SubjectExamEntity>();
                    return;
                }
                // The presenter is given the participant id before the list. The HashSet merges
                // entries that the entity's equality treats as duplicates, while the copy below
                // keeps every entry of value.
                _examControlPresenter.SetParticipantId(SelectedRow.Id);
                _examControlPresenter.SubjectExamEntityList = new HashSet<SubjectExamEntity>(value);
                OriginalExamEntityList = value.Select(x => new SubjectExamEntity(x.UnselectedWaveCode)
                {
                    Choose = x.Choose,
                    ExamDate = x.ExamDate,
                    ExamId = x.ExamId,
                    ExamTypeName = x.ExamTypeName,
                    SubjectCode = x.SubjectCode,
                    SubjectName = x.SubjectName,
                    WaveCode = x.WaveCode,
                    WaveName = x.WaveName,
                    ParticipantsExamsOnStationId = x.ParticipantsExamsOnStationId,
                    TestTypeCode = x.TestTypeCode,
                    ExamFormatCode = x.ExamFormatCode
                }).ToList();
            }
        }

        public IEnumerable<int> ShortSubjectsSelected
        {
            // Both subject properties pass through to their own sub-controls, which hold the
            // selected subject codes.
            get { return _shortSubjects.SubjectsSelected; }
            set { _shortSubjects.SubjectsSelected = value; }
        }

        public IEnumerable<int> ProfilingSubjectsSelected
        {
            get { return _profilingSubjectsInfo.SubjectsSelected; }
            set { _profilingSubjectsInfo.SubjectsSelected = value; }
        }
    }
}
