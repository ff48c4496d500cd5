/*
 * Splits the screen into a station grid and two tabs: workers attached to the focused station, and
 * their appointments on exams. The host fills StationsList and the worker lists and handles the
 * On... events. The control raises OnPopulateStationInfo or OnPopulateExamsInfo when the focused
 * row, the open tab or the station list changes. It raises the unappoint events only after its own
 * checks pass. Adding and appointing open dialog presenters whose UpdateParentView reloads the
 * current list, and LockExamDate switches every edit button at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.FilterControls;
using RBD.Client.Forms.Controls.Planning.FilterControls.MVP;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Ручное назначение работников ППЭ: ППЭ выбранного МСУ или АТЕ, работники, прикрепленные к
    /// выбранному ППЭ (добавление и открепление), и их назначения на экзамены даты (назначение из
    /// работников ППЭ или из общего списка, отмена).
    /// </summary>
    public class WorkersAppointmentExamControl : UserControlBase, IWorkersAppointmentExam
    {
        private System.ComponentModel.IContainer components = null;
        private PPEControl ppeControl;
        private SimpleButton showButton;
        private PanelControl topPanelControl;
        private SplitContainerControl splitContainerControl;
        private DevExpress.XtraGrid.GridControl stationsGridControl;
        private GridView stationsGridView;
        private DevExpress.XtraTab.XtraTabControl workersTabControl;
        private DevExpress.XtraTab.XtraTabPage swosTabPage;
        private DevExpress.XtraTab.XtraTabPage swoeTabPage;
        private SWOSAppointmentControl swosAppointmentControl;
        private SWOEAppointmentControl swoeAppointmentControl;

        public WorkersAppointmentExamControl()
        {
            InitializeComponent();
            Text = "Ручное назначение работников ППЭ";
            ppeControl.CaptionText = "ППЭ";

            // Columns bind to StationsEntity properties by name, and all three are read-only, so
            // the grid serves to pick a station.
            AddColumn("StationCode", "Код ППЭ", 60);
            AddColumn("StationName", "Наименование ППЭ", 300);
            AddColumn("StationAddress", "Адрес", 250);

            showButton.Click += (s, e) => OnShowPPE();
            // Moving to another station or switching tabs reloads only the open tab's list,
            // through PopulateInfo.
            stationsGridView.FocusedRowChanged += (s, e) => PopulateInfo();
            workersTabControl.SelectedPageChanged += (s, e) => PopulateInfo();

            swosAppointmentControl.OnAddClick += swosAppointmentControl_OnAddClick;
            swosAppointmentControl.OnDeleteClick += swosAppointmentControl_OnDeleteClick;
            // A wave change is passed on only while a station is focused, with that station's Id.
            swoeAppointmentControl.OnWaveChanged += () =>
            {
                if (SelectedRow != null) swoeAppointmentControl.ChangeWave(SelectedRow.Id);
            };
            swoeAppointmentControl.OnExamDateChanged += () =>
            {
                // A date change is ignored until a wave is chosen.
                if (SelectedRow != null && SelectedWave.HasValue) swoeAppointmentControl.ChangeExamDate(SelectedRow.Id);
            };
            swoeAppointmentControl.OnFindOnExamClick += () =>
            {
                // Searching needs both a focused station and a chosen exam; otherwise the click
                // does nothing.
                if (SelectedRow != null && ExamSelected != null) PopulateExamsInfo();
            };
            swoeAppointmentControl.OnAppointWorkersClick += swoeAppointmentControl_OnAppointWorkersClick;
            swoeAppointmentControl.OnAppointWorkersCommonClick += swoeAppointmentControl_OnAppointWorkersCommonClick;
            swoeAppointmentControl.OnUnappointFromExamClick += swoeAppointmentControl_OnUnappointFromExamClick;
        }

        private void AddColumn(string field, string caption, int width)
        {
            var column = stationsGridView.Columns.AddVisible(field, caption);
            column.Width = width;
            column.OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Loads the list of the open tab for the focused station: its attached workers, or its
        /// appointments on the chosen exam.
        /// </summary>
        private void PopulateInfo()
        {
            // Nothing is loaded while the grid has no focused row, for example after an empty
            // station list is bound.
            if (SelectedRow == null) return;
            if (workersTabControl.SelectedTabPage == swosTabPage)
            {
                OnPopulateStationInfo(SelectedRow);
            }
            else
            {
                PopulateExamsInfo();
            }
        }

        private void PopulateExamsInfo()
        {
            // Packs the chosen exam and the focused station into one event argument for the host.
            OnPopulateExamsInfo(new KeyValuePair<DatExams, StationsEntity>(ExamSelected, SelectedRow));
        }

        private void swosAppointmentControl_OnAddClick()
        {
            if (SelectedRow == null) return;
            // The dialog opens for the focused station's Id; when it reports a change, the
            // attached-workers list is reloaded for the station focused at that moment.
            var presenter = new SelectPPEWorkersPresenter(typeof(SelectPPEWorkersDialog), SelectedRow.Id);
            presenter.UpdateParentView += (a, b) => OnPopulateStationInfo(SelectedRow);
            presenter.ShowForm(this);
        }

        private void swosAppointmentControl_OnDeleteClick()
        {
            if (SelectedRow == null) return;
            // With no rows ticked a notice is shown and nothing is raised; otherwise
            // OnUnappointWorkers gets the station, and the ticked rows stay readable through
            // SelectedStationWorkers.
            if (SelectedStationWorkers.Count == 0)
                XtraMessageBox.Show(this, "Выберите работников", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else OnUnappointWorkers(SelectedRow);
        }

        private void swoeAppointmentControl_OnAppointWorkersClick()
        {
            if (SelectedRow == null) return;
            // Unlike the common-list handler below, this one needs a chosen exam and tells the
            // user when there is none.
            if (ExamSelected == null)
            {
                XtraMessageBox.Show(this, "Не выбран экзамен");
                return;
            }
            // CanChangeDataPPE gets the station's Id and its code as text; on false the handler
            // stops without opening the dialog.
            if (!swoeAppointmentControl.CanChangeDataPPE(SelectedRow.Id, SelectedRow.StationCode.ToString())) return;
            // The dialog gets the ids of every non-null selected exam, so one pick can cover
            // several exams.
            var presenter = new SelectPPEWorkersOnExamPresenter(typeof(SelectPPEWorkersOnExamDialog), SelectedRow.Id, SelectedExamIds);
            presenter.UpdateParentView += (a, b) => PopulateExamsInfo();
            presenter.ShowForm(this);
        }

        private void swoeAppointmentControl_OnAppointWorkersCommonClick()
        {
            if (SelectedRow == null) return;
            if (!swoeAppointmentControl.CanChangeDataPPE(SelectedRow.Id, SelectedRow.StationCode.ToString())) return;
            // Same flow as above, but through the shared-list presenter, which reuses the
            // SelectPPEWorkersDialog form type; no chosen exam is required.
            var presenter = new SelectPPEWorkersOnExamSharedPresenter(typeof(SelectPPEWorkersDialog), SelectedRow.Id, SelectedExamIds);
            presenter.UpdateParentView += (a, b) => PopulateExamsInfo();
            presenter.ShowForm(this);
        }

        private void swoeAppointmentControl_OnUnappointFromExamClick()
        {
            if (SelectedRow == null || ExamSelected == null) return;
            if (!swoeAppointmentControl.CanChangeDataPPE(SelectedRow.Id, SelectedRow.StationCode.ToString())) return;
            // All is true for an empty sequence, so an empty list shows the notice just as a list
            // with nothing ticked does.
            if (StationWorkersOnExam.All(x => !x.Choose))
            {
                XtraMessageBox.Show(this, "Нет выбраных назначений на экзамен.", "Опрация невозможна");
                return;
            }
            // The host receives every selected exam, not only ExamSelected, together with the
            // station.
            OnUnappointWorkersOnExamCommon(new KeyValuePair<DatExams[], StationsEntity>(swoeAppointmentControl.SelectedExams, SelectedRow));
        }

        private int[] SelectedExamIds
        {
            // Null entries are dropped, e.g. selected exams [A, null, B] give [A.ExamGlobalID,
            // B.ExamGlobalID].
            get { return swoeAppointmentControl.SelectedExams.Where(x => x != null).Select(x => x.ExamGlobalID).ToArray(); }
        }

        #region IWorkersAppointmentExam

        public IFilterPPEControl PPEFilter
        {
            get { return ppeControl; }
        }

        public RbdBinding<StationsEntity> StationsList
        {
            set
            {
                // Binding a new list refreshes the open tab at once for whichever row the grid now
                // focuses.
                stationsGridControl.DataSource = value;
                PopulateInfo();
            }
        }

        public List<INameEntity<int>> WavesList
        {
            set { swoeAppointmentControl.WavesList = value; }
        }

        public DatExams ExamSelected
        {
            get { return swoeAppointmentControl.ExamSelected; }
        }

        public string SelectedDate
        {
            get { return swoeAppointmentControl.SelectedDate; }
        }

        public int? SelectedWave
        {
            get { return swoeAppointmentControl.SelectedWave; }
        }

        public List<PPEWorkerEntity> StationWorkers
        {
            set { swosAppointmentControl.StationWorkers = value; }
        }

        public List<PPEWorkerEntity> StationWorkersOnExam
        {
            get { return swoeAppointmentControl.StationWorkersOnExam; }
            set { swoeAppointmentControl.StationWorkersOnExam = value; }
        }

        public List<PPEWorkerEntity> SelectedStationWorkers
        {
            get { return swosAppointmentControl.SelectedStationWorkers; }
        }

        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check even when
        /// nobody subscribes.
        /// </summary>
        public event Action OnShowPPE = delegate { };
        public event Action OnShowAppointWorkers = delegate { };
        public event Action<StationsEntity> OnUnappointWorkers = delegate { };
        public event Action<StationsEntity> OnPopulateStationInfo = delegate { };
        public event Action<KeyValuePair<DatExams[], StationsEntity>> OnUnappointWorkersOnExamCommon = delegate { };
        public event Action<KeyValuePair<DatExams, StationsEntity>> OnPopulateExamsInfo = delegate { };

        public StationsEntity SelectedRow
        {
            // Null when no row is focused or the focused row is not a StationsEntity; every
            // handler above checks this first.
            get { return stationsGridView.GetFocusedRow() as StationsEntity; }
        }

        /// <summary>
        /// One switch drives all the appointment buttons of both lists.
        /// </summary>
        public bool LockExamDate
        {
            set
            {
                // True locks: LockExamDate = true disables all five buttons, and false enables
                // them again.
                var isUnlocked = !value;
                swosAppointmentControl.IsAddButtonEnabled = swosAppointmentControl.IsDeleteButtonEnabled =
                    swoeAppointmentControl.IsAppointWorkersEnabled = swoeAppointmentControl.IsUnappointWorkersEnabled =
                    swoeAppointmentControl.IsAppointFromCommonListEnabled = isUnlocked;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base class disposes the child
            // controls held in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Horizontal = false stacks the split panels, with the station grid on top at 200 pixels
        /// and the worker tabs below.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanelControl = new PanelControl();
            this.ppeControl = new PPEControl();
            this.showButton = new SimpleButton();
            this.splitContainerControl = new SplitContainerControl();
            this.stationsGridControl = new DevExpress.XtraGrid.GridControl();
            this.stationsGridView = new GridView();
            this.workersTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.swosTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.swoeTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.swosAppointmentControl = new SWOSAppointmentControl();
            this.swoeAppointmentControl = new SWOEAppointmentControl();
            this.SuspendLayout();
            // 
            // topPanelControl
            // 
            this.topPanelControl.Controls.Add(this.showButton);
            this.topPanelControl.Controls.Add(this.ppeControl);
            this.topPanelControl.Dock = DockStyle.Top;
            this.topPanelControl.Name = "topPanelControl";
            this.topPanelControl.Size = new System.Drawing.Size(800, 86);
            // 
            // ppeControl
            // 
            this.ppeControl.Location = new System.Drawing.Point(5, 3);
            this.ppeControl.Name = "ppeControl";
            this.ppeControl.Size = new System.Drawing.Size(460, 80);
            // 
            // showButton
            // 
            this.showButton.Location = new System.Drawing.Point(475, 55);
            this.showButton.Name = "showButton";
            this.showButton.Size = new System.Drawing.Size(100, 23);
            this.showButton.Text = "Показать";
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = DockStyle.Fill;
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.stationsGridControl);
            this.splitContainerControl.Panel2.Controls.Add(this.workersTabControl);
            this.splitContainerControl.Size = new System.Drawing.Size(800, 464);
            this.splitContainerControl.SplitterPosition = 200;
            // 
            // stationsGridControl
            // 
            this.stationsGridControl.Dock = DockStyle.Fill;
            this.stationsGridControl.MainView = this.stationsGridView;
            this.stationsGridControl.Name = "stationsGridControl";
            this.stationsGridView.GridControl = this.stationsGridControl;
            this.stationsGridView.Name = "stationsGridView";
            this.stationsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // workersTabControl
            // 
            this.workersTabControl.Dock = DockStyle.Fill;
            this.workersTabControl.Name = "workersTabControl";
            this.workersTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.swosTabPage,
            this.swoeTabPage});
            this.workersTabControl.SelectedTabPage = this.swosTabPage;
            // 
            // swosTabPage
            // 
            this.swosTabPage.Controls.Add(this.swosAppointmentControl);
            this.swosTabPage.Name = "swosTabPage";
            this.swosTabPage.Text = "Работники ППЭ";
            // 
            // swoeTabPage
            // 
            this.swoeTabPage.Controls.Add(this.swoeAppointmentControl);
            this.swoeTabPage.Name = "swoeTabPage";
            this.swoeTabPage.Text = "Назначения на экзамены";
            // 
            // swosAppointmentControl
            // 
            this.swosAppointmentControl.Dock = DockStyle.Fill;
            this.swosAppointmentControl.Name = "swosAppointmentControl";
            // 
            // swoeAppointmentControl
            // 
            this.swoeAppointmentControl.Dock = DockStyle.Fill;
            this.swoeAppointmentControl.Name = "swoeAppointmentControl";
            // 
            // WorkersAppointmentExamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.topPanelControl);
            this.Name = "WorkersAppointmentExamControl";
            this.Size = new System.Drawing.Size(800, 550);
            this.ResumeLayout(false);
        }
    }
}
