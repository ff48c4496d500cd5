/*
 * Appoints the auditoriums of one PPE to exams through a presenter that it reaches only by events,
 * properties and bind calls. Three AppointmentGrid instances each live on a tab page, and
 * SetupControl shows either the single general page or the conducting, preparation and group pages
 * for oral forms. The presenter fills the grids with the DataBind methods and reads edited rows
 * back from the Changed lists. Every cell edit first passes CanEdit, which checks the local locks
 * and asks the presenter, and then marks the dialog changed and raises RecalcTotal. Saving asks
 * OnValidate before raising Save and clears both change flags, which removes the asterisk from the
 * title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments;
using RBD.Client.Forms.Dialogs.Export;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Назначение аудиторий ППЭ на экзамены: аудитории ППЭ с назначениями на выбранные экзамены
    /// (в выбранной аудитории — выбор экзаменов и число мест на каждом), для устной формы отдельно
    /// аудитории проведения и подготовки, группы аудиторий, итоги по экзаменам; переход к
    /// предыдущему и следующему ППЭ.
    /// </summary>
    public class AuditoriumsAppointmentDialog : RbdForm, IAuditoriumsAppointmentDialog, IAuditoriumBunchListView
    {
        /// <summary>
        /// Stays null. Dispose only checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PanelControl headerPanelControl;
        private LabelControl stationLabelControl;
        private LabelControl examLabelControl;
        private LabelControl infoLabelControl;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage generalTabPage;
        private DevExpress.XtraTab.XtraTabPage executeTabPage;
        private DevExpress.XtraTab.XtraTabPage prepareTabPage;
        private DevExpress.XtraTab.XtraTabPage bunchesTabPage;
        private DevExpress.XtraGrid.GridControl totalsGridControl;
        private GridView totalsGridView;
        private FlowLayoutPanel bunchesPanel;
        private PanelControl bunchButtonsPanelControl;
        private SimpleButton bunchAddButton;
        private SimpleButton bunchLimitAddButton;
        private SimpleButton autoAppointBunchesButton;
        private PanelControl buttonsPanelControl;
        private SimpleButton previousButton;
        private SimpleButton nextButton;
        private SimpleButton updateButton;
        private SimpleButton saveButton;
        private SimpleButton closeButton;

        /// <summary>
        /// Each grid belongs to one tab page and keeps its own bound list.
        /// </summary>
        private readonly AppointmentGrid generalGrid;
        private readonly AppointmentGrid executeGrid;
        private readonly AppointmentGrid prepareGrid;

        /// <summary>
        /// These fields are written by the header setters and drawn together by UpdateHeader.
        /// </summary>
        private int stationCode;
        private string stageName;
        private string stationName;
        private string subjectName;
        private string examDate;
        /// <summary>
        /// Rows and groups are tracked apart. Either one puts an asterisk in the title.
        /// </summary>
        private bool hasChange;
        private bool hasGroupChanges;
        /// <summary>
        /// Either lock disables saving and the group buttons, and it also makes CanEdit refuse
        /// every cell edit.
        /// </summary>
        private bool isStationLock;
        private bool lockExamDate;

        public AuditoriumsAppointmentDialog()
        {
            // Must run first, because each AppointmentGrid adds its controls to a tab page created
            // here.
            InitializeComponent();
            generalGrid = new AppointmentGrid(this, generalTabPage);
            executeGrid = new AppointmentGrid(this, executeTabPage);
            prepareGrid = new AppointmentGrid(this, prepareTabPage);

            previousButton.Click += (s, e) => Raise(Previus);
            nextButton.Click += (s, e) => Raise(Next);
            updateButton.Click += (s, e) => Raise(OnUpdate);
            saveButton.Click += saveButton_Click;
            bunchAddButton.Click += (s, e) => Raise(OnBunchAdd);
            bunchLimitAddButton.Click += (s, e) => Raise(OnBunchLimitAdd);
            autoAppointBunchesButton.Click += (s, e) => Raise(OnAutoAppointBunches);
            // Written is the starting form, so the general page shows until the presenter calls
            // SetupControl.
            SetupControl(GiaForm.Written);
        }

        private void Raise(EventHandler handler)
        {
            // The events here have no default handlers, so Raise checks each one for null.
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saving asks the presenter to validate first; an invalid state keeps the dialog as is.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // IsValid starts true, so without an OnValidate subscriber the save goes ahead.
            var args = new ValidateEventArgs { IsValid = true };
            if (OnValidate != null)
                OnValidate(this, args);
            if (!args.IsValid)
                return;
            Raise(Save);
            // Both flags are cleared only after Save has been raised.
            HasChange = false;
            SetChangeGroupsFlag(false);
        }

        /// <summary>
        /// Edits are refused while the station or the exam date is locked, or when the row holds
        /// appointments on exams outside the edited ones (the presenter answers).
        /// </summary>
        private bool CanEdit(AuditoriumsAppointmentOnExam entity)
        {
            // Locks and the lack of a row refuse edits without asking the presenter.
            if (isStationLock || lockExamDate || entity == null)
                return false;
            var args = new QueryIsLockExamEntityEventArgs(entity);
            if (OnQueryIsLockExamEntity != null)
                OnQueryIsLockExamEntity(this, args);
            // The presenter gives its answer by setting IsLock on the shared args.
            return !args.IsLock;
        }

        /// <summary>
        /// Called by every grid after each appointment cell changes.
        /// </summary>
        private void OnAppointmentEdited()
        {
            HasChange = true;
            if (RecalcTotal != null)
                RecalcTotal();
        }

        private void UpdateHeader()
        {
            // The header is rebuilt from all five fields each time any one of them is set. Station
            // 12 named "A" gives "ППЭ: 12 A".
            stationLabelControl.Text = string.Format("ППЭ: {0} {1}", stationCode, stationName);
            // Trim removes the separating spaces when the leading or trailing parts are empty.
            examLabelControl.Text = string.Format("{0} {1} {2}", stageName, subjectName, examDate).Trim();
            Text = "Назначение аудиторий" + (hasChange || hasGroupChanges ? " *" : string.Empty);
        }

        #region IAuditoriumsAppointmentDialog

        public int StationCode { set { stationCode = value; UpdateHeader(); } }
        public string StageName { set { stageName = value; UpdateHeader(); } }
        public string StationName { set { stationName = value; UpdateHeader(); } }
        public string SubjectName { set { subjectName = value; UpdateHeader(); } }
        public string ExamDate { set { examDate = value; UpdateHeader(); } }
        public string LabelInfo { set { infoLabelControl.Text = value; } }

        public List<AuditoryTotals> SetAuditoryTotals
        {
            set { totalsGridControl.DataSource = value; }
        }

        /// <summary>
        /// The exam IDs being edited. ShowAppointed adds a row for each one the focused room lacks.
        /// </summary>
        public HashSet<int> Exams { get; set; }

        public void DataBind(List<AuditoriumsAppointmentOnExam> datasourse)
        {
            generalGrid.Bind(datasourse);
        }

        public void DataBindExecute(List<AuditoriumsAppointmentOnExam> datasourse)
        {
            executeGrid.Bind(datasourse);
        }

        public void DataBindPrepare(List<AuditoriumsAppointmentOnExam> source)
        {
            prepareGrid.Bind(source);
        }

        /// <summary>
        /// Each property returns a list taken when read, holding the rows whose HasChange is set.
        /// </summary>
        public IEnumerable<AuditoriumsAppointmentOnExam> ChangedList { get { return generalGrid.Changed; } }
        public IEnumerable<AuditoriumsAppointmentOnExam> ChangedListExecute { get { return executeGrid.Changed; } }
        public IEnumerable<AuditoriumsAppointmentOnExam> ChangedListPrepare { get { return prepareGrid.Changed; } }

        public bool HasChange
        {
            get { return hasChange; }
            set { hasChange = value; UpdateHeader(); }
        }

        public bool IsStationLock
        {
            get { return isStationLock; }
            set
            {
                isStationLock = value;
                UpdateLock();
            }
        }

        public bool LockExamDate
        {
            set
            {
                lockExamDate = value;
                UpdateLock();
            }
        }

        private void UpdateLock()
        {
            var locked = isStationLock || lockExamDate;
            // Navigation, refresh and closing stay available while locked. Grid edits are stopped
            // separately, in CanEdit.
            saveButton.Enabled = bunchAddButton.Enabled = bunchLimitAddButton.Enabled = autoAppointBunchesButton.Enabled = !locked;
        }

        /// <summary>
        /// The oral form has conducting and preparation rooms and room groups; the other forms
        /// have one list of rooms.
        /// </summary>
        public void SetupControl(GiaForm giaForm)
        {
            // Verbal and StandardAndVoice count as oral. Pages are cleared and re-added, so
            // repeated calls never duplicate them.
            var verbal = giaForm == GiaForm.Verbal || giaForm == GiaForm.StandardAndVoice;
            tabControl.TabPages.Clear();
            if (verbal)
            {
                tabControl.TabPages.Add(executeTabPage);
                tabControl.TabPages.Add(prepareTabPage);
                tabControl.TabPages.Add(bunchesTabPage);
            }
            else
            {
                tabControl.TabPages.Add(generalTabPage);
            }
            tabControl.SelectedTabPage = verbal ? executeTabPage : generalTabPage;
        }

        public bool LimitAuditoriumsOnly
        {
            // The info label turns bold when only specialised-seating rooms are shown.
            set { infoLabelControl.Appearance.Font = value ? new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) : Font; }
        }

        public bool ShowExamFormat
        {
            set
            {
                // Shows or hides the exam-format column on all three grids at once.
                generalGrid.ShowExamFormat = executeGrid.ShowExamFormat = prepareGrid.ShowExamFormat = value;
            }
        }

        public event Action RecalcTotal;
        public event EventHandler Previus;
        public event EventHandler Next;
        public event EventHandler Save;
        public event EventHandler OnUpdate;
        public event EventHandler OnAutoAppointBunches;
        public event EventHandler<QueryIsLockExamEntityEventArgs> OnQueryIsLockExamEntity;

        public void SetChangeGroupsFlag(bool hasChanges)
        {
            // Group changes are reported by the presenter, unlike row changes, which the grids
            // set.
            hasGroupChanges = hasChanges;
            UpdateHeader();
        }

        public IAuditoriumBunchListView BunchListView
        {
            // The dialog itself serves as the group list view on the groups page.
            get { return this; }
        }

        public event EventHandler OnBunchAdd;
        public event EventHandler OnBunchLimitAdd;
        public event EventHandler<ValidateEventArgs> OnValidate;

        #endregion

        #region IAuditoriumBunchListView

        public void ClearGroups()
        {
            bunchesPanel.Controls.Clear();
        }

        public void AddGroup(IAuditoriumGroupView auditoriumGroups)
        {
            // The group view has to be a Control, because the cast fails for anything else.
            bunchesPanel.Controls.Add((Control)auditoriumGroups);
        }

        public void SetupPositions()
        {
            // Lays out the group views after they have been added.
            bunchesPanel.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Список аудиторий с их назначениями (сверху) и назначения выбранной аудитории на экзамены
        /// (снизу): отметка экзамена и число мест на нем.
        /// </summary>
        private class AppointmentGrid
        {
            private readonly AuditoriumsAppointmentDialog _owner;
            private readonly DevExpress.XtraGrid.GridControl _auditoriumsGrid = new DevExpress.XtraGrid.GridControl();
            private readonly GridView _auditoriumsView = new GridView();
            private readonly DevExpress.XtraGrid.GridControl _appointedGrid = new DevExpress.XtraGrid.GridControl();
            private readonly GridView _appointedView = new GridView();
            private readonly DevExpress.XtraGrid.Columns.GridColumn _examFormatColumn;
            /// <summary>
            /// Starts empty, so Changed works even before the first Bind.
            /// </summary>
            private List<AuditoriumsAppointmentOnExam> _source = new List<AuditoriumsAppointmentOnExam>();

            /// <summary>
            /// The upper grid lists rooms read-only. The lower grid shows the focused room's exams,
            /// where the tick and the place count can be edited.
            /// </summary>
            public AppointmentGrid(AuditoriumsAppointmentDialog owner, Control host)
            {
                _owner = owner;
                _auditoriumsGrid.MainView = _auditoriumsView;
                _auditoriumsView.GridControl = _auditoriumsGrid;
                _auditoriumsView.OptionsView.ShowGroupPanel = false;
                _auditoriumsGrid.Dock = DockStyle.Fill;
                _appointedGrid.MainView = _appointedView;
                _appointedView.GridControl = _appointedGrid;
                _appointedView.OptionsView.ShowGroupPanel = false;
                _appointedGrid.Dock = DockStyle.Bottom;
                _appointedGrid.Height = 140;

                AddColumn(_auditoriumsView, "AuditoryCode", "Код", 60, false);
                AddColumn(_auditoriumsView, "AuditoryName", "Аудитория", 150, false);
                AddColumn(_auditoriumsView, "Volume", "Мест", 50, false);
                AddColumn(_auditoriumsView, "LimitPotencialName", "Спец. рассадка", 90, false);
                AddColumn(_auditoriumsView, "SubjectProfName", "Профиль", 120, false);
                AddColumn(_auditoriumsView, "OnExamAppointed", "Назначена на экзамены", 200, false);
                AddColumn(_auditoriumsView, "OnExamsPlace", "Мест на экзаменах", 80, false);
                _examFormatColumn = AddColumn(_auditoriumsView, "ExamFormatCode", "Формат экзамена", 80, false);
                // The format column stays hidden until ShowExamFormat turns it on.
                _examFormatColumn.Visible = false;

                AddColumn(_appointedView, "Choose", " ", 30, true).ColumnEdit = new RepositoryItemCheckEdit();
                AddColumn(_appointedView, "SubjectCodeName", "Экзамен", 200, false);
                AddColumn(_appointedView, "AppliedAuditoriumsPlacesCount", "Мест на экзамене", 100, true);

                _auditoriumsView.FocusedRowChanged += (s, e) => ShowAppointed();
                // Editing opens only when CanEdit allows it for the focused room.
                _appointedView.ShowingEditor += (s, e) => e.Cancel = !_owner.CanEdit(FocusedAuditorium);
                _appointedView.CellValueChanged += (s, e) =>
                {
                    // The tick is the places (saving deletes an appointment without places, inserts one with):
                    // an unticked exam has none, a ticked one without places the room's; places set tick the exam.
                    var item = (IAuditoriumAppointedItem)_appointedView.GetRow(e.RowHandle);
                    // Works only when the tick disagrees with the places. For a room of 30 places,
                    // ticking an exam with 0 places sets 30, and unticking one with 30 sets 0.
                    if (e.Column.FieldName == "Choose" && item.Choose != item.AppliedAuditoriumsPlacesCount > 0)
                        item.AppliedAuditoriumsPlacesCount = item.Choose ? FocusedAuditorium.Volume : 0;
                    // The tick then follows the places, so typing 0 unticks the exam and typing 15
                    // ticks it.
                    item.Choose = item.AppliedAuditoriumsPlacesCount > 0;
                    // The upper grid is redrawn so its appointment columns show the edit.
                    _auditoriumsGrid.RefreshDataSource();
                    _owner.OnAppointmentEdited();
                };

                // The Fill grid is added before the Bottom grid, so it takes the height left above
                // it.
                host.Controls.Add(_auditoriumsGrid);
                host.Controls.Add(_appointedGrid);
            }

            /// <summary>
            /// Returns the new column so that the caller can set its editor or hide it.
            /// </summary>
            private static DevExpress.XtraGrid.Columns.GridColumn AddColumn(GridView view, string field, string caption, int width, bool editable)
            {
                var column = view.Columns.AddVisible(field, caption);
                column.Width = width;
                column.OptionsColumn.AllowEdit = editable;
                return column;
            }

            private AuditoriumsAppointmentOnExam FocusedAuditorium
            {
                get { return _auditoriumsView.GetFocusedRow() as AuditoriumsAppointmentOnExam; }
            }

            private void ShowAppointed()
            {
                // With Exams {5, 7} and a room appointed only to 5, an unticked item for exam 7 is
                // added to the room's own Appointed list. Because of the All check, later focus
                // changes add no duplicates.
                var auditorium = FocusedAuditorium;
                // The edited exams the room is not appointed to yet are listed too, unticked and without places.
                if (auditorium != null && _owner.Exams != null)
                    foreach (var exam in _owner.Exams.Where(x => auditorium.Appointed.All(y => y.ExamGlobalID != x)))
                        auditorium.Appointed.Add(new AuditoriumExamsItem { ExamGlobalID = exam });
                // With no focused room the lower grid is cleared.
                _appointedGrid.DataSource = auditorium == null ? null : auditorium.Appointed;
            }

            public void Bind(List<AuditoriumsAppointmentOnExam> source)
            {
                // A null list binds as empty. The lower grid is then refilled for whichever row
                // gets the focus in the new list.
                _source = source ?? new List<AuditoriumsAppointmentOnExam>();
                _auditoriumsGrid.DataSource = _source;
                ShowAppointed();
            }

            public IEnumerable<AuditoriumsAppointmentOnExam> Changed
            {
                get { return _source.Where(x => x.HasChange).ToList(); }
            }

            public bool ShowExamFormat
            {
                set { _examFormatColumn.Visible = value; }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer container when there is one. Controls are released by the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the window. The tab pages are created here but only added to tabControl in
        /// SetupControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerPanelControl = new PanelControl();
            this.stationLabelControl = new LabelControl();
            this.examLabelControl = new LabelControl();
            this.infoLabelControl = new LabelControl();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.generalTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.executeTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.prepareTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.bunchesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.totalsGridControl = new DevExpress.XtraGrid.GridControl();
            this.totalsGridView = new GridView();
            this.bunchesPanel = new FlowLayoutPanel();
            this.bunchButtonsPanelControl = new PanelControl();
            this.bunchAddButton = new SimpleButton();
            this.bunchLimitAddButton = new SimpleButton();
            this.autoAppointBunchesButton = new SimpleButton();
            this.buttonsPanelControl = new PanelControl();
            this.previousButton = new SimpleButton();
            this.nextButton = new SimpleButton();
            this.updateButton = new SimpleButton();
            this.saveButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // headerPanelControl
            // 
            this.headerPanelControl.Controls.Add(this.infoLabelControl);
            this.headerPanelControl.Controls.Add(this.examLabelControl);
            this.headerPanelControl.Controls.Add(this.stationLabelControl);
            this.headerPanelControl.Dock = DockStyle.Top;
            this.headerPanelControl.Name = "headerPanelControl";
            this.headerPanelControl.Size = new System.Drawing.Size(900, 64);
            this.stationLabelControl.Location = new System.Drawing.Point(8, 6);
            this.stationLabelControl.Name = "stationLabelControl";
            this.examLabelControl.Location = new System.Drawing.Point(8, 25);
            this.examLabelControl.Name = "examLabelControl";
            this.infoLabelControl.Location = new System.Drawing.Point(8, 44);
            this.infoLabelControl.Name = "infoLabelControl";
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Text = "Аудитории";
            this.executeTabPage.Name = "executeTabPage";
            this.executeTabPage.Text = "Аудитории проведения";
            this.prepareTabPage.Name = "prepareTabPage";
            this.prepareTabPage.Text = "Аудитории подготовки";
            this.bunchesTabPage.Controls.Add(this.bunchesPanel);
            this.bunchesTabPage.Controls.Add(this.bunchButtonsPanelControl);
            this.bunchesTabPage.Name = "bunchesTabPage";
            this.bunchesTabPage.Text = "Группы аудиторий";
            // 
            // bunchesPanel
            // 
            this.bunchesPanel.AutoScroll = true;
            this.bunchesPanel.Dock = DockStyle.Fill;
            this.bunchesPanel.Name = "bunchesPanel";
            // 
            // bunchButtonsPanelControl
            // 
            this.bunchButtonsPanelControl.Controls.Add(this.autoAppointBunchesButton);
            this.bunchButtonsPanelControl.Controls.Add(this.bunchLimitAddButton);
            this.bunchButtonsPanelControl.Controls.Add(this.bunchAddButton);
            this.bunchButtonsPanelControl.Dock = DockStyle.Top;
            this.bunchButtonsPanelControl.Name = "bunchButtonsPanelControl";
            this.bunchButtonsPanelControl.Size = new System.Drawing.Size(900, 34);
            this.bunchAddButton.Location = new System.Drawing.Point(5, 5);
            this.bunchAddButton.Name = "bunchAddButton";
            this.bunchAddButton.Size = new System.Drawing.Size(150, 23);
            this.bunchAddButton.Text = "Добавить группу";
            this.bunchLimitAddButton.Location = new System.Drawing.Point(161, 5);
            this.bunchLimitAddButton.Name = "bunchLimitAddButton";
            this.bunchLimitAddButton.Size = new System.Drawing.Size(200, 23);
            this.bunchLimitAddButton.Text = "Добавить группу (спец. рассадка)";
            this.autoAppointBunchesButton.Location = new System.Drawing.Point(367, 5);
            this.autoAppointBunchesButton.Name = "autoAppointBunchesButton";
            this.autoAppointBunchesButton.Size = new System.Drawing.Size(200, 23);
            this.autoAppointBunchesButton.Text = "Назначить автоматически";
            // 
            // totalsGridControl
            // 
            this.totalsGridControl.Dock = DockStyle.Bottom;
            this.totalsGridControl.MainView = this.totalsGridView;
            this.totalsGridControl.Name = "totalsGridControl";
            this.totalsGridControl.Size = new System.Drawing.Size(900, 120);
            this.totalsGridView.GridControl = this.totalsGridControl;
            this.totalsGridView.Name = "totalsGridView";
            this.totalsGridView.OptionsView.ShowGroupPanel = false;
            this.totalsGridView.Columns.AddVisible("TypeName", "Показатель").OptionsColumn.AllowEdit = false;
            this.totalsGridView.Columns.AddVisible("Subject", "Экзамен").OptionsColumn.AllowEdit = false;
            this.totalsGridView.Columns.AddVisible("Value", "Значение").OptionsColumn.AllowEdit = false;
            // 
            // buttonsPanelControl
            // 
            this.buttonsPanelControl.Controls.Add(this.closeButton);
            this.buttonsPanelControl.Controls.Add(this.saveButton);
            this.buttonsPanelControl.Controls.Add(this.updateButton);
            this.buttonsPanelControl.Controls.Add(this.nextButton);
            this.buttonsPanelControl.Controls.Add(this.previousButton);
            this.buttonsPanelControl.Dock = DockStyle.Bottom;
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.Size = new System.Drawing.Size(900, 36);
            this.previousButton.Location = new System.Drawing.Point(8, 6);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(110, 23);
            this.previousButton.Text = "< Предыдущий";
            this.nextButton.Location = new System.Drawing.Point(124, 6);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(110, 23);
            this.nextButton.Text = "Следующий >";
            this.updateButton.Location = new System.Drawing.Point(240, 6);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(110, 23);
            this.updateButton.Text = "Обновить";
            this.saveButton.Location = new System.Drawing.Point(676, 6);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(100, 23);
            this.saveButton.Text = "Сохранить";
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(782, 6);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 23);
            this.closeButton.Text = "Закрыть";
            // 
            // AuditoriumsAppointmentDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(900, 620);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.totalsGridControl);
            this.Controls.Add(this.buttonsPanelControl);
            this.Controls.Add(this.headerPanelControl);
            this.Name = "AuditoriumsAppointmentDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Назначение аудиторий";
            this.ResumeLayout(false);
        }
    }
}
