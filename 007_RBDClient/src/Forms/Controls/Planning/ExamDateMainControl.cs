/*
 * A DevExpress dialog for picking exam dates. FillExams stores the full exam list, and the wave,
 * test-type and exam-form combos filter it. FillData then lays out one row per subject, with a
 * check box per exam date: main exams come first, in bold, and reserve exams follow. Picking a
 * date in either date combo checks every box showing that date. Checking a box unchecks the boxes
 * with other dates. Changing any filter combo clears the date combos and rebuilds the grid, and
 * callers read the chosen exam ids back through SelectedExamIds.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Common.Enums;
using System;
using RBD.Common.Extensions;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning
{
    public partial class ExamDateMainControl : RbdForm, IExamDateMainControl
    {
        /// <summary>
        /// Layout in pixels: every subject row is 21 high, and boxes are 106 wide, placed left to
        /// right from x = 8.
        /// </summary>
        private const int TopPadding = 3;
        private const int LeftPadding = 8;
        private const int ExamRowHeight = 21;
        private const int ExamControlWidth = 106;

        #region Fields

        /// <summary>
        /// Number of subject rows now shown; the paint handler draws one separator per row and
        /// SetupPanelHeight sizes the panel from it.
        /// </summary>
        private int _subjectCount;
        /// <summary>
        /// Unfiltered exams from FillExams; GetExams filters this list again on each reload.
        /// </summary>
        private List<ExamInfoEntity> _exams;
        /// <summary>
        /// Boxes now on screen, one per shown exam, each tagged with its ExamGlobalId; FillData
        /// clears and refills this list.
        /// </summary>
        protected readonly List<CheckEdit> CheckEdits = new List<CheckEdit>();
        /// <summary>
        /// The main-date and reserve-date combos; list order makes comboMain win in SelectedDate
        /// when both hold a value.
        /// </summary>
        private List<ComboBoxEdit> _comboBoxEditDates = new List<ComboBoxEdit>();
        /// <summary>
        /// Background given to every box whose date matches the one just checked.
        /// </summary>
        protected Color SelectedColor = Color.PowderBlue;

        #endregion

        #region .ctor

        public ExamDateMainControl()
        {
            InitializeComponent();
            
            _exams = new List<ExamInfoEntity>();
            // Both panels start empty and are filled only by FillData.
            subjectsPanelControl.Controls.Clear();
            examsScrollableControl.Controls.Clear();

            _comboBoxEditDates.Add(comboMain);
            _comboBoxEditDates.Add(comboSecond);
            // Any filter change goes through ReloadExams, which clears the date combos before
            // rebuilding.
            testTypeComboBoxEdit.EditValueChanged += (s, e) => ReloadExams();
            cbExamForm.EditValueChanged += (s, e) => ReloadExams();
            cb_waves.EditValueChanged += (s, e) => ReloadExams();

            // Until SetupPanelHeight runs, the inner panel matches the visible height of its
            // scroll host.
            panelControl1.Height = xtraScrollableControl3.Height;
            
            // Both panels share one paint handler, so the row separators line up across labels and
            // boxes.
            examsScrollableControl.Paint += xtraScrollableControl2_Paint;
            subjectsPanelControl.Paint += xtraScrollableControl2_Paint;
        }

        public bool ExamFormVisible
        {
            // Write-only; shows or hides the form combo together with its label.
            set { cbExamForm.Visible = lbExamForm.Visible = value; }
            
        }

        public void BindGiaForms(Predicate<GiaForm> filter)
        {
            // Passes GiaForm.Written and the caller's filter to the Bind extension of the form
            // combo.
            cbExamForm.Bind(GiaForm.Written, filter);
        }

        public void EnabledVoicePlanning(bool enabled)
        {
            // Only enables or disables the exam form combo.
            cbExamForm.Enabled = enabled;
        }


        #endregion

        public void BindTestTypCode(Predicate<TestTypeCode> filter)
        {
            testTypeComboBoxEdit.Bind(TestTypeCode.Ege, filter);
        }

        #region Private area

        /// <summary>
        /// Draws a light gray line at the bottom of each subject row, at y = 20 + 21*i: rows 0, 1
        /// and 2 get lines at 20, 41 and 62.
        /// </summary>
        private void xtraScrollableControl2_Paint(object sender, PaintEventArgs e)
        {
            var control = sender as Control;

            if (control == null)
                return;

            var pen = new Pen(Color.LightGray, 1);

            for (int i = 0; i < _subjectCount; i++)
            {
                int y = ExamRowHeight - 1 + ExamRowHeight * i;

                var p1 = new Point(0, y);
                var p2 = new Point(control.Width, y);
                e.Graphics.DrawLine(pen, p1, p2);
            }
        }

        private void SetupPanelHeight()
        {
            // Adds 26 pixels to the rows' height, but never goes below the host's height; with 10
            // subjects the panel is 236 high unless the host is taller.
            var neededHeight = _subjectCount * ExamRowHeight + 26;
            panelControl1.Height = neededHeight > xtraScrollableControl3.Height ? neededHeight : xtraScrollableControl3.Height;
        }

        private void FillData(IEnumerable<ExamInfoEntity> exams)
        {
            subjectsPanelControl.Controls.Clear();

            // The list is sorted by code before grouping by name, so subject rows appear in
            // subject-code order.
            var subjects = exams.OrderBy(x => x.SubjectCode).GroupBy(x => x.SubjectName).ToList();

            // Main columns come first and reserve columns follow. There is at least one main
            // column, so reserve exams start at column 1 even when no main exam exists.
            int maxCountMain = 1;
            int maxCountSecond = 0;
            // The Any guards keep Max from running when no exam of that type exists.
            if (subjects.Select(x => x).Any(x => x.Any(y => y.ExamType == ExamType.Main)))
            {
                maxCountMain = subjects.Select(x => x).Max(x => x.Count(exam => exam.ExamType == ExamType.Main));                
            }

            if (subjects.Select(x => x).Any(x => x.Any(y => y.ExamType == ExamType.Reserve)))
            {
                maxCountSecond = subjects.Select(x => x).Max(x => x.Count(exam => exam.ExamType == ExamType.Reserve));
            }
            
            _subjectCount = subjects.Count;
            SetupPanelHeight();

            CheckEdits.Clear();
            examsScrollableControl.Controls.Clear();

            foreach (var subj in subjects)
            {
                // Row index of this subject in the sorted group list.
                var subjIndex = subjects.IndexOf(subj);

                var lbl = new LabelControl
                              {
                                  Text = subj.Key,
                                  Location = new Point(LeftPadding, TopPadding + (ExamRowHeight*subjIndex))                                 
                              };
                subjectsPanelControl.Controls.Add(lbl);

                // Widens the label panel to fit the longest name plus padding on both sides; it
                // never shrinks here.
                if (lbl.Width + 2*LeftPadding > subjectsPanelControl.Width)
                {
                    subjectsPanelControl.Width = lbl.Width + 2*LeftPadding;
                }

                var itemsMain = subj.Where(x => x.ExamType == ExamType.Main).OrderBy(x => x.ExamDate).ToList();
                for (int i = 0; i < maxCountMain; i++)
                {
                    // Takes the i-th exam by date, or null when this subject has fewer, which
                    // leaves that cell empty.
                    var main = itemsMain.Skip(i).FirstOrDefault();
                    if (main != null)
                    {
                        AddExamCheckEdit(main, subjIndex, i, true);
                    }
                }

                var itemsSecond = subj.Where(x => x.ExamType == ExamType.Reserve).OrderBy(x => x.ExamDate).ToList();
                for (int i = 0; i < maxCountSecond; i++)
                {
                    var second = itemsSecond.Skip(i).FirstOrDefault();
                    if (second != null)
                    {
                        // Reserve exams are shifted past the main columns: with at most 2 main and
                        // 1 reserve, the reserve exam lands in column 2.
                        AddExamCheckEdit(second, subjIndex, maxCountMain + i, false);
                    }
                }
            }

            // Items are distinct short-date strings in date order, the same text the boxes show,
            // so CheckAllDate can match on text.
            var mainDates = exams.Where(x => x.ExamType == ExamType.Main).OrderBy(x => x.ExamDate).Select(x => x.ExamDate.ToShortDate()).Distinct().ToList();
            comboMain.Properties.Items.Clear();
            comboMain.Properties.Items.AddRange(mainDates);

            var secondaryDates = exams.Where(x => x.ExamType == ExamType.Reserve).OrderBy(x => x.ExamDate).Select(x => x.ExamDate.ToShortDate()).Distinct().ToList();
            comboSecond.Properties.Items.Clear();
            comboSecond.Properties.Items.AddRange(secondaryDates);

            // Repaints so the separators follow the new _subjectCount.
            subjectsPanelControl.Refresh();
            examsScrollableControl.Refresh();
        }

        private void AddExamCheckEdit(ExamInfoEntity exam, int subjIndex, int colIndex, bool isCommon)
        {
            // x = 8 + 106*col and y = 1 + 21*row, because 3/2 is 1 in integer division; row 2,
            // column 1 gives (114, 43).
            var edit = new CheckEdit
                           {
                               Text = exam.ExamDate.ToShortDate(),
                               Size = new Size(ExamControlWidth, ExamRowHeight),
                               Location = new Point(LeftPadding + ExamControlWidth * colIndex, TopPadding / 2 + ExamRowHeight * subjIndex),
                               Tag = exam.ExamGlobalId
                               
                           };

            if (isCommon)
            {
                // Main exams are drawn in bold.
                edit.Font = new Font(edit.Font, FontStyle.Bold);
            }

            edit.CheckedChanged += edit_CheckedChanged;
            CheckEdits.Add(edit);
            examsScrollableControl.Controls.Add(edit);
        }
        
        /// <summary>
        /// A non-empty value clears the other date combos, then checks all boxes with that date. A
        /// cleared combo yields an empty string, which the guard ignores.
        /// </summary>
        private void comboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            var comboBoxEdit = (ComboBoxEdit)sender;
            var editValue = Convert.ToString(comboBoxEdit.EditValue);

            if (!string.IsNullOrEmpty(editValue))
            {
                _comboBoxEditDates.Where(control => control != comboBoxEdit)
                                  .Do(control => control.EditValue = null);

                CheckAllDate(editValue);
            }
        }

        protected virtual void CheckAllDate(string examDate)
        {
            // Checks each box whose text equals the date and unchecks the rest; each change runs
            // edit_CheckedChanged.
            CheckEdits.Do(control => control.Checked = control.Text == examDate);
        }

        private void UnCheckAll()
        {
            CheckEdits.Where(x => x.Checked)
                      .Do(control => control.Checked = false);
        }

        private void ClearDates()
        {
            _comboBoxEditDates.Do(control => control.EditValue = null);
        }

        private bool IsDateSelected
        {
            get { return _comboBoxEditDates.Any(x => x.EditValue != null); }
        }

        private string SelectedDate
        {
            get
            {
                // Returns the first combo value that is set, or null when none is.
                return IsDateSelected ? _comboBoxEditDates.First(x => x.EditValue != null).EditValue.ToString() : null;
            }
        }

        private void edit_CheckedChanged(object sender, EventArgs e)
        {
            var edit = (CheckEdit)sender;
            // CheckExam runs first, and may uncheck other boxes, each of which re-enters this
            // handler. ComboBoxProcessing runs after it.
            CheckExam(edit);
            ComboBoxProcessing(edit);
        }

        private void ComboBoxProcessing(CheckEdit edit)
        {
            if (IsDateSelected)
            {
                // The combo choice is dropped once the boxes stop matching it: when a box with
                // another date is checked, or a box with the chosen date is unchecked. The changes
                // made by CheckAllDate keep it.
                if ((edit.Checked && edit.Text != SelectedDate) ||(!edit.Checked && edit.Text == SelectedDate))
                {
                    ClearDates();
                }
            }
        }

        protected virtual void CheckExam(CheckEdit edit)
        {
            // Checking a box highlights every box with the same date without checking them, and
            // unchecks and unhighlights all others, so checked boxes always share a single date.
            if (edit.Checked)
            {
                CheckEdits.Do(checkBox =>
                {
                    if (checkBox.Text == edit.Text)
                    {
                        checkBox.BackColor = SelectedColor;
                    }
                    else
                    {
                        checkBox.BackColor = Color.Transparent;
                        checkBox.Checked = false;
                    }
                });
            }
            else
            {
                // Unchecking clears the highlights only once no box is still checked.
                if (CheckEdits.All(x => !x.Checked))
                {
                    CheckEdits.Do(checkBox => checkBox.BackColor = Color.Transparent);    
                }                
            }
        }

        private void ReloadExams()
        {
            ClearDates();

            // Returns without rebuilding when there are no exams or a filter is empty, so the
            // previous grid stays as it is.
            if (!_exams.Any())
                return;

            if (!AllFieldsFill())
                return;

            var exams = GetExams();
            FillData(exams);
        }

        private IEnumerable<ExamInfoEntity> GetExams()
        {
            // In this module mode, the combined written-and-voice form keeps only the exam ids
            // from GetWrittenAndVoiceOneDayExamIds, instead of filtering on IsVerbal.
            if (Modules.IsUltimateGia9)
            {
                var examIds = OrlExamsExtensions.GetWrittenAndVoiceOneDayExamIds();
                var exams =
                    _exams.Where(x => x.Wave == CurrentWave)
                          .Where(x => x.TestTypeCode == CurrentTestType);

                return GiaFormSelected == GiaForm.StandardAndVoice
                    ? exams.Where(x => examIds.Contains(x.ExamGlobalId))
                    : exams.Where(x => x.IsVerbal == IsExamFormVerbal);
            }
            else
            {
                return _exams.Where(x => x.Wave == CurrentWave)
                    .Where(x => x.TestTypeCode == CurrentTestType)
                    .Where(x => x.IsVerbal == IsExamFormVerbal);
            }
        }

        public TestTypeCode CurrentTestType
        {
            get { return (TestTypeCode)((NameEntity<int>)testTypeComboBoxEdit.EditValue).ID; }
            // Selects the item whose ID matches the value, or sets null when no item matches.
            set { testTypeComboBoxEdit.EditValue = testTypeComboBoxEdit.Properties.Items.OfType<NameEntity<int>>().FirstOrDefault(x => x.ID == (int)value); }
        }

        public bool IsExamFormVerbal
        {
            // The combined written-and-voice form also counts as verbal.
            get { return ((NameEntity<int>)cbExamForm.EditValue).ID == (int)GiaForm.Verbal || ((NameEntity<int>)cbExamForm.EditValue).ID == (int)GiaForm.StandardAndVoice; }
        }

        public GiaForm GiaFormSelected
        {
            get
            {
                return (GiaForm)((NameEntity<int>)cbExamForm.EditValue).ID;
            }
            set
            {
                // Builds a new entity from the enum value and its description; values without a
                // case leave the combo unchanged.
                switch (value)
                {
                    case GiaForm.Written:
                        cbExamForm.EditValue = new NameEntity<int>(Convert.ToInt32(GiaForm.Written), GiaForm.Written.GetDescription());
                        break;
                    case GiaForm.Verbal:
                        cbExamForm.EditValue = new NameEntity<int>(Convert.ToInt32(GiaForm.Verbal), GiaForm.Verbal.GetDescription());
                        break;
                    case GiaForm.StandardAndVoice:
                        cbExamForm.EditValue = new NameEntity<int>(Convert.ToInt32(GiaForm.StandardAndVoice), GiaForm.StandardAndVoice.GetDescription());
                        break;
                }
            }
        }

        private void xtraScrollableControl3_Resize(object sender, EventArgs e)
        {
            SetupPanelHeight();
        }

        #endregion

        #region IExamDateMainControl

        public bool DisplayButtonVisible
        {
            get { return btExecute.Visible; }
            set { btExecute.Visible = value; }
        }

        public void FillExams(IEnumerable<ExamInfoEntity> exams)
            {
                // Copies the input, then sizes the form before filtering and building the grid.
                _exams = new List<ExamInfoEntity>(exams);
                SetupWidthForm();
                ReloadExams();
            }

            private void SetupWidthForm()
            {
                if (_exams.Any())
                {
                    // Size of the largest group of exams sharing subject, wave, test type and
                    // verbal flag: 3 sets width 570, 4 or more sets 665, and smaller counts leave
                    // the width as it is.
                    int count = _exams.GroupBy(x => new { x.SubjectName, x.Wave, x.TestTypeCode, x.IsVerbal }).Select(x => x.Count()).Max();
                    if (count == 3)
                    {
                        Width = 570;
                    }
                    else if (count >= 4)
                    {
                        Width = 665;
                    }
                }
            }

            public IEnumerable<int> SelectedExamIds
            {
                get
                {
                    // Returns the Tag ids of the checked boxes; the query runs when it is
                    // enumerated.
                    return CheckEdits.Where(x => x.Checked)
                        .Select(checkEdit => checkEdit.Tag).OfType<int>();
                }
                set
                {
                    ClearDates();
                    // A null value counts as no selection.
                    SetSelectedExams(value ?? new int[0]);
                }
            }

            private void SetSelectedExams(IEnumerable<int> examIds)
            {
                var list = new List<int>(examIds);
                // Boxes are set in CheckEdits order. Checking one runs CheckExam and unchecks the
                // other dates, so with ids spanning several dates only those sharing the last
                // matched box's date stay checked.
                foreach (var edit in CheckEdits)
                {
                    var examId = Convert.ToInt32(edit.Tag);
                    edit.Checked = list.Contains(examId);
                }
            }

            private bool AllFieldsFill()
            {
                // All three filters need a value before exams can be filtered.
                return cb_waves.EditValue != null && testTypeComboBoxEdit.EditValue != null && cbExamForm.EditValue != null;
            }

            public Waves CurrentWave
            {
                get
                {
                    // Unboxes the combo value set from the wave items that FillWaves adds.
                    return (Waves) cb_waves.EditValue;
                }

                set
                {
                    cb_waves.EditValue = value;
                }
            }

            public event EventHandler OnSelect;

            public event EventHandler OnSelectAndShow;

            private void selectSimpleButton_Click(object sender, EventArgs e)
            {
                if (OnSelect != null)
                {
                    OnSelect(this, EventArgs.Empty);
                }
            }

            private void btExecute_Click(object sender, EventArgs e)
            {
                if (OnSelectAndShow != null)
                {
                    OnSelectAndShow(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Rebuilds the wave items, each carrying the wave value and name, and then selects the
            /// given wave.
            /// </summary>
            public void FillWaves(IEnumerable<INameEntity<Waves>> waves, Waves selectedValue)
            {
                cb_waves.Properties.Items.Clear();
                foreach (var wave in waves)
                {
                    cb_waves.Properties.Items.Add(new RadioGroupItem(wave.ID, wave.Name));
                }
                CurrentWave = selectedValue;

                // The group is 28 high for up to three waves and 48 for more.
                cb_waves.Height = waves.Count() <= 3 ? 28 : 48;
        }

        #endregion

        private void clearSimpleButton_Click(object sender, EventArgs e)
        {
            // Unchecks every box and clears both date combos.
            UnCheckAll();
            ClearDates();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Explicit IView members map onto the form's own Enabled property and Load event.
        /// </summary>
        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }       

        event EventHandler IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }
    }
}
