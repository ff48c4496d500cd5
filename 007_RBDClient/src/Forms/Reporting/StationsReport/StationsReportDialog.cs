/*
 * Runs a WinForms dialog that collects exam, authority, station and report choices, then raises
 * events that a presenter handles to build, preview, print or export station reports. The dialog
 * has two panels. The parameters panel holds the selections and a grid of report items bound to a
 * list of StationReportListItem. The print panel shows per-station progress that the presenter
 * drives through SetStep, SetProgress and InProgress. Most selections are kept in fields exposed
 * as properties for the presenter to read after an event, while the seating and grouping options
 * are read live from their controls.
 */
namespace RBD.Client.Forms.Reporting.StationsReport
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using TORNETOR.Client.Dto.Interfaces;
    using RBD.Client.Common.Entity;
    using RBD.Client.Common.Entity.Reporting;
    using RBD.Client.Common.Entity.Reporting.StationsReport;
    using RBD.Client.Forms.Controls.Planning;
    using RBD.Client.Forms.Controls;
    using RBD.Client.Forms.Controls.ControlCommon;
    using RBD.Client.Forms.Dialogs;
    using RBD.Client.Forms.Dialogs.MVP;
    using RBD.Client.Forms.FormCommon;
    using RBD.Client.Forms.Reporting.MVP;
    using RBD.Client.MVP;
    using RBD.Client.Services;
    using RBD.Common.Enums;
    using RBD.Client.Domain;
    using System.Runtime.CompilerServices;

    public partial class StationsReportDialog : RbdForm, IStationsReport, IView
    {
        /// <summary>
        /// Stays null until an exam date is picked; ReportChecks treats null as "no exams selected"
        /// and blocks report building.
        /// </summary>
        private string _selectedExamDate;
        private GiaForm _giaForm;
        private ExaminationType _examinationType;
        private int[] _selectedExamGlobalIds;
        private int[] _selectedSubjectCodes;
        private Guid[] _selectedGovernmentIds;
        private Guid[] _selectedStations;
        private List<int> _selectedVerbalExamsGlobalId;
        private bool _printDirectorFIO;
        private bool _printAgentFIO;
        private bool _ppe132ParticipantAuditoriumsOnly;
        private bool _audNumber;
        private TestTypeCode? _currentTestType;
        private ReportDataType _ppe6_RerportKind;
        private bool _hasPreview;

        /// <summary>
        /// Starts on the parameters panel and wires the two dictionary selectors, then fills the
        /// report grid before any exam is chosen, so that first list uses the default
        /// ExaminationType value.
        /// </summary>
        public StationsReportDialog()
        {
            InitializeComponent();

            ShowParamsPanel();

            exportToPdfButton.Visible = false;
            // Инициализация УО
            SelectedGovernmentIds = new Guid[0];
            ds_government.AllowMultiselect = Modules.IsRennefenGia9;
            // Each selection event replaces the whole array with the selector's current items,
            // cast to Guid.
            this.ds_government.OnSelect += (a, b) => this.SelectedGovernmentIds = this.ds_government.Selections.Cast<Guid>().ToArray();
            this.ds_government.OnClick += (a, b) => {
                // A new presenter is built on every click, so each lookup uses the region code
                // that Key resolves at that moment.
                this.ds_government.Presenter = new GovernmentsDictionaryDialogPresenter(
                    typeof(CommonDictionaryDialog),
                    Key.RegionCode, null);
            };
            // Инициализация ППЭ
            this.SelectedStations = new Guid[0];
            this.ds_station.AllowMultiselect = true;
            this.ds_station.OnSelect += (a, b) => {
                this.SelectedStations = this.ds_station.Selections.Select(x => (Guid) x).ToArray();
                // With two or more stations, the displayed text becomes their codes sorted
                // ascending, under the placeholder id 0. For example, stations with codes 12 and 5
                // display "Коды ППЭ: 5, 12".
                if (this.SelectedStations.Length > 1)
                {
                    ds_station.SetSelectedValue(
                        new NameEntity<int>(0, $"Коды ППЭ: {string.Join(", ", RbdStations.FindAllByIds(SelectedStations).OrderBy(x => x.StationCode).Select(x => x.StationCode.ToString()).ToArray())}"));                    
                }
            };
            this.ds_station.OnClick += (a, b) => {
                // The station lookup receives the government ids selected at click time, so
                // authorities chosen before opening the station list are passed along.
                this.ds_station.Presenter = new StationsDictionaryDialogPresenter(
                    typeof(CommonDictionaryDialog),
                    this.SelectedGovernmentIds, null, Key.OYId);
            };


            cb_printDirectorFIO.Checked = true;
            cb_printAgentFIO.Checked = true;
            cb_Ppe132ParticipantAuditoriumsOnly.Checked = true;
            cb_audNumber.Checked = false;
            withSeatingRadioButton.Checked = true;

            // Both flags come from the radio buttons. With-seating was checked just above, so the
            // initial list is the full one, not the reduced without-seating one.
            FillReportList(false, WithoutSeating, WithSeating, ExaminationType);
            cb_withoutPreview.Checked = true;
            SetProgressTitle(string.Empty);
            lbl_Message.Text = string.Empty;
        }

        public string SelectedExamDate
        {
            get { return _selectedExamDate; }
            set { _selectedExamDate = value; }
        }

        public GiaForm GiaForm
        {
            get { return _giaForm; }
            set { _giaForm = value; }
        }

        public ExaminationType ExaminationType
        {
            get { return _examinationType; }
            set { _examinationType = value; }
        }

        public int[] SelectedExamGlobalIds
        {
            get { return _selectedExamGlobalIds; }
            set { _selectedExamGlobalIds = value; }
        }

        public int[] SelectedSubjectCodes
        {
            get { return _selectedSubjectCodes; }
            set { _selectedSubjectCodes = value; }
        }

        public Guid[] SelectedGovernmentIds
        {
            get { return _selectedGovernmentIds; }
            set { _selectedGovernmentIds = value; }
        }

        public Guid[] SelectedStations
        {
            get { return _selectedStations; }
            set { _selectedStations = value; }
        }

        public bool ReportCountByAuditoriums
        {
            get
            {
                return formByAuditoriumsCheckBox.Checked;
            }
        }

        public List<int> SelectedVerbalExamsGlobalId
        {
            get { return _selectedVerbalExamsGlobalId; }
            set { _selectedVerbalExamsGlobalId = value; }
        }

        public bool SortBySubject
        {
            get { return cb_printPublicObserverFio.Checked; }
        }

        public bool PrintDirectorFIO
        {
            get { return _printDirectorFIO; }
            set { _printDirectorFIO = value; }
        }

        public bool PrintAgentFIO
        {
            get { return _printAgentFIO; }
            set { _printAgentFIO = value; }
        }

        public bool Ppe132ParticipantAuditoriumsOnly
        {
            get { return _ppe132ParticipantAuditoriumsOnly; }
            set { _ppe132ParticipantAuditoriumsOnly = value; }
        }

        public bool AudNumber
        {
            get { return _audNumber; }
            set { _audNumber = value; }
        }

        public bool WithSeating
        {
            get { return withSeatingRadioButton.Checked; }
        }

        public bool WithoutSeating
        {
            get { return withoutSeatingRadioButton.Checked; }
        }

        public TestTypeCode? CurrentTestType
        {
            get { return _currentTestType; }
            set { _currentTestType = value; }
        }

        public ReportDataType PPE6_RerportKind
        {
            get { return _ppe6_RerportKind; }
            set { _ppe6_RerportKind = value; }
        }

        public bool HasPreview
        {
            get { return _hasPreview; }
            set { _hasPreview = value; }
        }

        /// <summary>
        /// Resolved from the container on every read; nothing is cached.
        /// </summary>
        protected IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        /// <summary>
        /// Every event starts with an empty delegate, so the raise calls below need no null check
        /// even when the presenter subscribes to only some of them.
        /// </summary>
        public event EventHandler OnShowReport = delegate { };
        /// <summary>
        /// Формирование для экспорта
        /// </summary>
        public event EventHandler OnShowReportExport = delegate { };
        public event EventHandler OnPrintNext = delegate { };
        public event EventHandler OnPrintNextAll = delegate { };
        public event EventHandler OnNext = delegate { };
        public event EventHandler OnSaveList = delegate { };
        public event EventHandler OnLoadList = delegate { };
        public event EventHandler OnExportReport = delegate { };

        /// <summary>
        /// Called by the presenter for each generated report. It switches to the print panel, and
        /// the remaining count is count minus currentStep: count 10 and step 3 show "3 из 10" and
        /// "Осталось: 7".
        /// </summary>
        public void SetStep(int count, int currentStep, int? stationCode, string stationName)
        {
            ShowPrintPanel();
            l_count.Text = string.Format("Сформировано отчетов: {0} из {1}", currentStep, count);
            l_left.Text = string.Format("Осталось: {0}", count - currentStep);

            // Both a code and a name are needed to treat the step as a station waiting to print.
            // Otherwise the run is over: the print buttons are disabled and cancel reads "Готово",
            // returning to the parameters panel.
            if (stationCode.HasValue && stationName != null)
            {
                l_stationCode.Text = string.Format("Код ППЭ: {0}", stationCode);
                l_stationName.Text = string.Format("Наименование ППЭ: {0}", stationName);
                b_print.Enabled = true;
                b_printAll.Enabled = true;
                b_next.Enabled = true;
                b_cancel.Enabled = true;
                b_cancel.Text = "Отмена";
            }
            else
            {
                l_stationCode.Text = string.Format("Код ППЭ: -");
                l_stationName.Text = string.Format("Наименование ППЭ: -");
                b_print.Enabled = false;
                b_printAll.Enabled = false;
                b_next.Enabled = false;
                b_cancel.Enabled = true;
                b_cancel.Text = "Готово";
            }            
        }

        /// <summary>
        /// Sums the Count of every checked item with this report code, or returns -1 when no
        /// checked item has it. Two checked rows with counts 2 and 3 give 5. A checked row with
        /// count 0 gives 0, which is distinct from -1.
        /// </summary>
        public int PrintReport(string rForm)
        {
            return ReportItems.Where(x => x.ReportCode == rForm && x.Check).Count() > 0 ? 
                ReportItems.Where(x => x.ReportCode == rForm && x.Check).Select(x => x.Count).Sum() : -1;
        }

        public int SelectedReports
        {
            get
            {
                return ReportItems.Where(x => x.Check).Count();
            }
        }

        /// <summary>
        /// The without-seating flag is passed as true only when without-seating is on and
        /// with-seating is off. The code list passed in is always a fresh empty one.
        /// </summary>
        private void FillReportList(bool displayGiaVoice, bool withoutSeating, bool withSeating, ExaminationType examinationType)
        {
            var slist = new StationReportList();
            var sr = new List<StationReportCode>();
            ReportItems = slist.GetList(displayGiaVoice, withoutSeating && !withSeating, examinationType, sr).ToList();
        }
        
        /// <summary>
        /// The grid's data source is the only storage for the items. Reading returns null if the
        /// source is not a list of StationReportListItem.
        /// </summary>
        public List<StationReportListItem> ReportItems
        {
            get { return grd_reports.DataSource as List<StationReportListItem>; }
            private set { grd_reports.DataSource = value; }
        }

        /// <summary>
        /// Converts between the grid items and the StationsPrm form used when lists are saved and
        /// loaded. The getter adds every item, checked or not, with its count.
        /// </summary>
        public StationsPrm ReportList
        {
            get
            {
                var lst = new StationsPrm();
                foreach (var x in ReportItems)
                {
                    lst.AddReport(x.ReportCode, x.Check, x.Count);
                }
                return lst;
            }
            set
            {
                var lst = new List<StationReportListItem>();
                // The setter only updates items already in the grid. A report code in value that
                // has no grid row is ignored. The same items are then handed back as a new list so
                // the grid rebinds to the changed values.
                ReportItems.ForEach(x =>
                {
                    x.Check = value.IsChecked(x.ReportCode);
                    x.Count = value.Count(x.ReportCode);
                    lst.Add(x);
                });
                ReportItems = lst;
            }
        }
        
        /// <summary>
        /// Items count only when they are checked and have a count above zero. A checked row with
        /// count 0 is left out here, although PrintReport still sees it.
        /// </summary>
        public IEnumerable<StationReportListItem> SelectedReportItems
        {
            get
            {
                return ReportItems.Where(x => x.Check).Where(x => x.Count > 0);
            }
        }

        /// <summary>
        /// The two panels overlap. Each one is brought to the front, takes its own form height and
        /// is the only one enabled, and the form is re-centred after the resize.
        /// </summary>
        private void ShowParamsPanel()
        {
            p_params.BringToFront();
            Height = 742;
            p_print.Enabled = false;
            p_params.Enabled = true;
            buttonReport.Select();
            buttonReport.Focus();
            CenterToScreen();
        }

        private void ShowPrintPanel()
        {
            p_print.BringToFront();
            Height = 372;
            p_params.Enabled = false;
            p_print.Enabled = true;
            b_print.Select();
            b_print.Focus();
            CenterToScreen();
        }

        /// <summary>
        /// The seating check runs before the exam check, so only the first failing rule is reported
        /// to the user.
        /// </summary>
        private bool ReportChecks()
        {
            if (!WithoutSeating && !WithSeating)
            {
                XtraMessageBox.Show(this, "Должен быть отмечен хотя бы один флажок в группе \"Рассадка в аудиториях ППЭ\"");
                return false;
            }
            if (SelectedExamDate == null)
            {
                XtraMessageBox.Show(this, "Выберите экзамены");
                return false;
            }
            return true;
        }

        private void buttonReport_Click(object sender, EventArgs e)
        {
            if (ReportChecks())
            {
                // The button captions are reset here because btnExport_Click renames them for
                // export. "Print all" is hidden when preview is on.
                SetProgress(0);
                SetProgressTitle(string.Empty);
                b_printAll.Text = "Печатать все";
                b_print.Text = "На печать";
                b_printAll.Visible = !HasPreview;
                OnShowReport(this, null);
            }
        }

        /// <summary>
        /// Marks every item and reassigns a new list so the grid redraws. b_selectNone_Click does
        /// the same with false.
        /// </summary>
        private void SelectAll()
        {
            var lst = new List<StationReportListItem>();
            ReportItems.ForEach(x =>
            {
                x.Check = true;
                lst.Add(x);
            });
            ReportItems = lst;
        }

        private void cb_printDirectorFIO_CheckedChanged(object sender, EventArgs e)
        {
            PrintDirectorFIO = cb_printDirectorFIO.Checked;
        }

        private void cb_printAgentFIO_CheckedChanged(object sender, EventArgs e)
        {
            PrintAgentFIO = cb_printAgentFIO.Checked;
        }

        private void b_selectAll_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void b_selectNone_Click(object sender, EventArgs e)
        {
            var lst = new List<StationReportListItem>();
            ReportItems.ForEach(x =>
            {
                x.Check = false;
                lst.Add(x);
            });
            ReportItems = lst;
        }

        /// <summary>
        /// The box is labelled "without preview", so HasPreview is its inverse.
        /// </summary>
        private void cb_preview_CheckedChanged(object sender, EventArgs e)
        {
            HasPreview = !cb_withoutPreview.Checked;
        }

        private void b_print_Click(object sender, EventArgs e)
        {
            OnPrintNext(this, null);
        }

        private void b_cancel_Click(object sender, EventArgs e)
        {
            ShowParamsPanel();
        }

        /// <summary>
        /// Escape acts in two stages: on the print panel it returns to the parameters panel, and on
        /// the parameters panel it closes the dialog with Cancel.
        /// </summary>
        private void StationsReportDialog_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (p_print.Enabled)
            {
                if (e.KeyChar == (char) Keys.Escape)
                {
                    ShowParamsPanel();
                }
            }
            else
            {
                if (e.KeyChar == (char) Keys.Escape)
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void b_next_Click(object sender, EventArgs e)
        {
            OnNext(this, null);
        }

        private void b_saveList_Click(object sender, EventArgs e)
        {
            // The confirmation is shown right after the handlers return, because raising the event
            // runs them synchronously.
            OnSaveList(this, null);
            XtraMessageBox.Show(this, "Список отчетов сохранен в базу данных", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void b_loadList_Click(object sender, EventArgs e)
        {
            OnLoadList(this, null);
        }

        private void cb_Ppe132ParticipantAuditoriumsOnly_CheckedChanged(object sender, EventArgs e)
        {
            Ppe132ParticipantAuditoriumsOnly = cb_Ppe132ParticipantAuditoriumsOnly.Checked;
        }

        private void cb_audNumber_CheckedChanged(object sender, EventArgs e)
        {
            AudNumber = cb_audNumber.Checked;
        }

        private void bnt_selectExams_Click(object sender, EventArgs e)
        {
            // The exam picker offers only the Ege and Gve test types, and its own display button
            // is hidden. It is shown modally, and the results are read after it closes.
            var presenter = new ExamDateMainPresenter(typeof (ExamDateMainControl), code => code == TestTypeCode.Ege || code == TestTypeCode.Gve);

            presenter.DisplayButtonVisible = false;

            ((Form) presenter.CurrentView).ShowDialog();
            if (presenter.SelectedDate.HasValue)
            {
                // Builds a dotted year.month.day string with the month and day padded to two
                // digits: month 6 becomes "06", and day 15 stays "15".
                SelectedExamDate = presenter.SelectedDate.Value.Year + "." + (presenter.SelectedDate.Value.Month.ToString().Length > 1 ? presenter.SelectedDate.Value.Month.ToString() : "0" + presenter.SelectedDate.Value.Month.ToString()) + "." + (presenter.SelectedDate.Value.Day.ToString().Length > 1 ? presenter.SelectedDate.Value.Day.ToString() : "0" + presenter.SelectedDate.Value.Day.ToString());
                this.GiaForm = presenter.GiaForm;
                // The examination type must be set before FillReportList below, which chooses the
                // report list by that type.
                ExaminationType = GetExaminationType(presenter.GiaForm, presenter.CurrentTestType, Modules.IsUltimateGia9);
                SelectedSubjectCodes = presenter.GetSelectedSubjectCodes().ToArray();
                CurrentTestType = presenter.CurrentTestType;
                SelectedExamGlobalIds = presenter.SelectedExams.ToArray();
                FillReportList(false, WithoutSeating, WithSeating, ExaminationType);




                txtBx_examDate.Text = presenter.ShortSelectedDate;
                txtBx_subjects.Text = presenter.GetSelectedSubjects();
                txtBx_wave.Text = presenter.CurrentWave.GetDescription();
                // The PPE-13-02 option and its caption are enabled only for the written form. For
                // other forms the box keeps its last value but cannot be changed.
                label2.Enabled = this.cb_Ppe132ParticipantAuditoriumsOnly.Enabled = this.GiaForm == GiaForm.Written;
            }
            else
            {
                // A closed picker with no date clears the date and exam ids, so ReportChecks
                // blocks report building until exams are chosen again.
                SelectedExamDate = null;
                SelectedExamGlobalIds = null;
                txtBx_subjects.Text = string.Empty;
                txtBx_examDate.Text = string.Empty;
                txtBx_subjects.Text = string.Empty;
                txtBx_wave.Text = string.Empty;
            }
        }

        /// <summary>
        /// Only Gve, or Ege with the written or oral form, gets a specific type. Everything else,
        /// including a null test type, maps to Other. The isSelvotor argument does not affect the
        /// result.
        /// </summary>
        private ExaminationType GetExaminationType(GiaForm giaForm, TestTypeCode? currentTestType, bool isSelvotor)
        {
            if (currentTestType == TestTypeCode.Gve)
            {
                return ExaminationType.Gve11;
            }
            if (currentTestType == TestTypeCode.Ege)
            {
                switch (giaForm)
                {
                    case GiaForm.Written:
                        return ExaminationType.EgeWritten;
                    case GiaForm.Verbal:
                        return ExaminationType.EgeVerbal;

                    default:
                        return ExaminationType.Other;
                }
            }
            return ExaminationType.Other;
        }

        /// <summary>
        /// Rebuilds the grid for the current seating choice. The explanatory message appears only
        /// when without-seating alone is selected.
        /// </summary>
        private void ChangeLabelMessageAndList()
        {
            FillReportList(false, WithoutSeating, WithSeating, ExaminationType);
            lbl_Message.Text = string.Empty;
            if (WithoutSeating && !WithSeating)
                lbl_Message.Text = "Отображаются отчеты, формирование которых возможно при отсутствии рассадки";
        }

        private void b_printAll_Click_1(object sender, EventArgs e)
        {
            OnPrintNextAll(this, null);
        }

        private void exportToPdfButton_Click(object sender, EventArgs e)
        {
            OnExportReport(this, EventArgs.Empty);
        }

        /// <summary>
        /// Application.DoEvents handles pending window messages, so the new value is painted even
        /// while the caller keeps the UI thread busy. It also handles queued clicks, which is where
        /// InProgress matters.
        /// </summary>
        public void SetProgress(int progress)
        {
            progressBarControl1.EditValue = progress;
            System.Windows.Forms.Application.DoEvents();
        }

        public void SetProgressTitle(string title)
        {
            this.progressBarlabel.Text = title;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Write-only switch. True disables cancel, print, next and print-all together. False
        /// enables all four, whatever SetStep last set.
        /// </summary>
        public bool InProgress
        {
            set
            {
                this.b_cancel.Enabled = this.b_print.Enabled = this.b_next.Enabled = this.b_printAll.Enabled = !value;
            }
        }

        /// <summary>
        /// Unlike buttonReport_Click, export always shows "Экспорт все" and renames both buttons
        /// for export.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (ReportChecks())
            {
                b_print.Text = "Экспорт";
                b_printAll.Text = "Экспорт все";
                this.b_printAll.Visible = true;
                OnShowReportExport(this, null);
            }
        }

        /// <summary>
        /// Space toggles the check on the focused row. RefreshData redraws the grid because the
        /// item is changed directly rather than through the grid. A missing or foreign row is
        /// ignored.
        /// </summary>
        private void gridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                var item = this.gridView1.GetFocusedRow() as StationReportListItem;
                if (item != null)
                {
                    item.Check = !item.Check;
                    this.gridView1.RefreshData();
                }
            }
        }

        private void withSeatingRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeLabelMessageAndList();
        }

        private void withoutSeatingRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeLabelMessageAndList();
        }

        #region Реализация интерфейса IView
        /// <summary>
        /// Explicit IView members forward to the base Form, so the presenter sees the form's own
        /// Enabled state and Load event.
        /// </summary>
        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        event System.EventHandler IView.Load
        {
            add
            {
                base.Load += value;
            }
            remove
            {
                base.Load -= value;
            }
        }
        #endregion Реализация интерфейса IView
    }
}
