/*
 * Lets the user pick a wave, an exam date and subjects for one station, shows that station's
 * workers in a grid with a checkbox column, and leaves the real work to its host through
 * parameterless events. Editor changes only raise OnWaveChanged or OnExamDateChanged. The host's
 * ChangeWave and ChangeExamDate rebuild the date list and the subject list. Assigning ExamDates
 * raises OnExamDateChanged itself, so a wave change flows on into a date refresh. Appoint and
 * unappoint clicks are first checked against the date lock reported by ILocker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;
using RBD.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls
{
    [Serializable]
    [IgnoreSaveSettings]
    public partial class SWOEAppointmentControl : UserControl
    {
        #region Constructors (1) 

        public SWOEAppointmentControl()
        {
            InitializeComponent();

            // Editor changes are only relayed as events; the control never reloads its own lists
            // here.
            cb_Waves.EditValueChanged += cb_Waves_EditValueChanged;
            cb_ExamDates.EditValueChanged += cb_ExamDates_EditValueChanged;
        }

        #endregion Constructors 

        #region Properties (16) 

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PPEWorkerEntity> StationWorkersOnExam
        {
            get
            {
                // Returns an empty list in design mode, or when DataSource is null or not a
                // List<PPEWorkerEntity>, so callers never receive null.
                if (DesignMode) return new List<PPEWorkerEntity>();
                var source = gridControlStationWorkersExams.DataSource as List<PPEWorkerEntity>;
                return source ?? new List<PPEWorkerEntity>();
            }
            set
            {
                gridControlStationWorkersExams.DataSource = value;
                // Assigning workers also raises OnWaveChanged, so wave-change handlers run after
                // every data load.
                OnWaveChanged();
            }
        }

        public bool IsAppointWorkersEnabled
        {
            get { return appointworkers.Enabled; }
            set { appointworkers.Enabled = value; }
        }

        public bool IsUnappointWorkersEnabled
        {
            get { return unappointfromexam.Enabled; }
            set { unappointfromexam.Enabled = value; }
        }

        public bool IsAppointFromCommonListEnabled
        {
            get { return btn_AppointFromCommonList.Enabled; }
            set { btn_AppointFromCommonList.Enabled = value; }
        }

        public List<INameEntity<int>> SubjectsList
        {
            set
            {
                // Загружаем предметы
                cb_Subjects.Properties.Items.Clear();

                // Null leaves the combo empty; ClearExamFilter relies on this.
                if (value == null) return;

                foreach (var item in value)
                {
                    // Every subject is added checked, so a freshly loaded list selects all
                    // subjects; the ID becomes the value SelectedSubject reads back.
                    cb_Subjects.Properties.Items.Add(new CheckedListBoxItem(item.ID, item.Name,
                                                                        CheckState.Checked));
                }
            }
        }

        public int[] SelectedSubject
        {
            get { return cb_Subjects.GetCobmoSelected(); }
            set { cb_Subjects.SetCobmoSelected(value); }
        }

        public List<INameEntity<string>> ExamDates
        {
            set
            {
                cb_ExamDates.Bind(value);
                // Raised on every assignment, including null from ClearExamFilter, so listeners
                // can rebuild the subject list.
                OnExamDateChanged();
            }
        }

        public List<INameEntity<int>> WavesList
        {
            set { cb_Waves.Bind(value); }
        }

        public string SelectedDate
        {
            // A null or non-string EditValue yields an empty string, never null.
            get { return cb_ExamDates.EditValue as string ?? string.Empty; }
            set { cb_ExamDates.EditValue = value; }
        }

        public DateTime? SelectedDateNormalize
        {
            get
            {
                DateTime result;
                // An empty or unparsable date gives null, which makes AllowButtonClick refuse the
                // action; parsing follows the current culture.
                return DateTime.TryParse(SelectedDate, out result)
                            ? result
                            : (DateTime?)null;
            }
        }

        public DatExams ExamSelected
        {
            // Null when no subject is checked.
            get { return SelectedExams.FirstOrDefault(); }
        }

        public DatExams[] SelectedExams
        {
            get
            {
                // One element per checked subject, in the combo's order; for example, checked
                // subjects 1 and 2 on a date give a two-element array.
                return SelectedSubject
                    .Select(subjId => DatExams.FindExamBySubjectDate(subjId, SelectedDate))
                    .ToArray();
            }
        }

        public int? SelectedWave
        {
            // A null EditValue gives null; any other value must be a boxed int for this cast to
            // succeed.
            get { return (int?)cb_Waves.EditValue; }
            set { cb_Waves.EditValue = value; }
        }

        #endregion Properties 

        #region Events (6) 

        /// <summary>
        /// Initialised with empty delegates so the control can invoke every event without a null
        /// check.
        /// </summary>
        public event Action OnWaveChanged = () => { };

        public event Action OnExamDateChanged = () => { };

        public event Action OnFindOnExamClick = () => { };

        public event Action OnAppointWorkersClick = () => { };
        public event Action OnAppointWorkersCommonClick = () => { };

        public event Action OnUnappointFromExamClick = () => { };

        #endregion Events 

        #region Methods (19) 

        /// <summary>
        /// Clearing the wave can raise OnWaveChanged through the editor event, and ExamDates = null
        /// raises OnExamDateChanged; the subject combo is emptied last.
        /// </summary>
        public void ClearExamFilter()
        {
            SelectedWave = null;
            SelectedSubject = new int[0];
            SelectedDate = null;
            ExamDates = null;
            SubjectsList = null;
        }

        private void appointworkers_Click(object sender, EventArgs e)
        {
            if (AllowButtonClick(sender))
                OnAppointWorkersClick();
        }

        /// <summary>
        /// With no valid date it refuses silently. With a locked date it shows a message and
        /// disables the clicked button, which stays disabled until the host re-enables it through
        /// the Is...Enabled properties.
        /// </summary>
        private bool AllowButtonClick(object sender)
        {
            if (!SelectedDateNormalize.HasValue) return false;
            var locked = Locker.IsDateLocked(SelectedDateNormalize.Value);
            if (locked)
            {
                XtraMessageBox.Show(this, "Дата заблокирована. Есть бланки");
                var control = sender as Control;
                if (control != null)
                    control.Enabled = false;
            }
            return !locked;
        }

        private void appointworkerscommon_Click(object sender, EventArgs e)
        {
            if (!AllowButtonClick(sender))
                return;
            // Proceeds only when at least one subject is checked.
            if (SelectedExams.Any())
                OnAppointWorkersCommonClick();
        }

        /// <summary>
        /// Проверяет возможность работы с данными ППЭ
        /// </summary>
        public bool CanChangeDataPPE(Guid stationId, string stationCode)
        {
            // Shows one message if any checked subject has the station in seating; with no checked
            // subjects it returns true.
            var placed = SelectedSubject
                .Any(subj => Locker.IsPPEInSeat(stationId, SelectedDateNormalize, subj));
            if (placed)
            {
                XtraMessageBox.Show(this, string.Format("ППЭ: {0}\n\r участвуют в рассадке на дату {1}.\n\rОни будут пропущены при обработке.", stationCode, SelectedDate));
            }
            return !placed;
        }

        private void cb_Waves_EditValueChanged(object sender, EventArgs e)
        {
            OnWaveChanged();
        }

        public void ChangeWave(Guid stationId)
        {
            // Clears the subject selection before the date list is rebuilt.
            SelectedSubject = null;
            var datexams = DatExams.FindStationExamsDates(stationId, SelectedWave, null);
            // Drops exams whose ID satisfies IsWrittenAndVoiceOneDay, then groups by Name so each
            // date appears once; two exams on the same date text give a single item.
            var items = from item in datexams
                        where !(Convert.ToInt32(item.ID).IsWrittenAndVoiceOneDay())
                        group item by item.Name into g
                        select new NameEntity<string>
                        {
                            // The raw date text becomes SelectedDate; DateTime.Parse on the next
                            // line throws if the text is not a parseable date.
                            ID = g.Key,
                            Name = DateTime.Parse(g.Key).ToShortDate()
                        };
            // This assignment raises OnExamDateChanged.
            ExamDates = items.Cast<INameEntity<string>>().ToList();
        }

        private void cb_ExamDates_EditValueChanged(object sender, EventArgs e)
        {
            OnExamDateChanged();
        }

        public void ChangeExamDate(Guid stationId)
        {
            // Without a wave the current subject list is left untouched.
            if (!SelectedWave.HasValue) return;
            var subjComplete = new List<INameEntity<int>>();
            if (!string.IsNullOrEmpty(SelectedDate))
            {
                var allPlannedForDateSubjects = DatSubjects
                    .FindAllInWaveAndDateForStation(stationId, SelectedWave.Value, SelectedDate)
                    .Cast<INameEntity<int>>();
                // When the config flag is set, voice subjects are removed. Because First is used,
                // every planned subject code must exist in DatSubjects.FindAll().
                if (ConfigService.HidePlanningWorkersOnVoiceExams)
                    allPlannedForDateSubjects =
                        allPlannedForDateSubjects.Where(
                            x => DatSubjects.FindAll().First(y => y.SubjectCode == x.ID).IsVoice == false);


                foreach (var subject in allPlannedForDateSubjects)
                {
                    var exam = DatExams.FindExamBySubjectDate(subject.ID, SelectedDate);
                    // Skips subjects whose exam is written and voice on one day, matching the date
                    // filter in ChangeWave.
                    if (exam != null && exam.ExamGlobalID.IsWrittenAndVoiceOneDay())
                        continue;
                    subjComplete.Add(subject);
                }
            }
            // An empty date yields an empty list, which clears the combo.
            SubjectsList = subjComplete;
        }

        #endregion Methods 

        #region Design (6)

        protected static IConfigService ConfigService
        {
            // Resolved from the container on each access and never cached; the same holds for
            // Locker.
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        private IEnumerable<PPEWorkerEntity> StationWorkersExams
        {
            get
            {
                return (gridControlStationWorkersExams.DataSource as List<PPEWorkerEntity>)
                    ?? new List<PPEWorkerEntity>();
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Checks only workers that are not locked. The entities are changed directly, so
            // RefreshDataSource is needed for the grid to redraw.
            StationWorkersExams
                .Where(worker => !worker.IsWorkerLocked)
                .Do(worker => worker.Choose = true);
            gridControlStationWorkersExams.RefreshDataSource();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Unchecks every worker, locked or not.
            StationWorkersExams.Do(worker => worker.Choose = false);
            gridControlStationWorkersExams.RefreshDataSource();
        }

        private void grid_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Replacing the editor with a plain RepositoryItem hides the checkbox for that cell.
            var currWorker = gridViewStationWorkersExams.GetRow(e.RowHandle) as PPEWorkerEntity;
            if (currWorker == null) return;

            if (e.Column.FieldName == "Choose")
            {
                //Ограничение области видимости чекбокса
                if (currWorker.IsWorkerLocked)
                    e.RepositoryItem = new RepositoryItem();
                // Either condition hides the checkbox: a locked worker, or a worker who is not
                // Руководитель_ОУ and whose station is in seating on the selected date.
                if (currWorker.SWorkerPositionID != WorkerPositionCode.Руководитель_ОУ
                    && Locker.IsPPEInSeat(currWorker.StationID, SelectedDateNormalize))
                    e.RepositoryItem = new RepositoryItem();

            }
        }

        private void findonexam_Click(object sender, EventArgs e)
        {
            OnFindOnExamClick();
        }

        private void unappointfromexam_Click(object sender, EventArgs e)
        {
            // Uses the same date-lock check as appointment but does not require a checked subject.
            if (!AllowButtonClick(sender))
                return;
            OnUnappointFromExamClick();
        }

        protected ILocker Locker
        {
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }

        public void DisableAll(bool disable)
        {
            // Resetting VisibleIndex to 0 puts the Choose column first again whenever it is shown.
            gridViewStationWorkersExams.Columns["Choose"].VisibleIndex = 0;
            gridViewStationWorkersExams.Columns["Choose"].Visible = !disable;
            pnl_Buttons.Enabled = !disable;
        }
        #endregion

    }
}
