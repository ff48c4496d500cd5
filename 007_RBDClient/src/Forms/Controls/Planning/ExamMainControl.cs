/*
 * Holds the exam-planning filter bar: a government/area selector and an exam schedule chosen
 * through an ExamDateMainPresenter dialog. The radio group picks whether the dictionary selector
 * works on governments (index 0) or areas (index 1); a pick in the selector lands in
 * Selector_OnSelect, which stores Governments or Areas, raises OnGovernmentAreaChange and, on a
 * Yes result, OnSearch. The schedule button opens the presenter's dialog, and FillData copies the
 * chosen exams into the read-only text boxes. OnLoad wires the selector events, and Init must be
 * called to restrict non-IsValnoren users and relay the presenter's exam changes. Set copies the
 * whole state from another IExamMainControlExt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Common.Enums;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Dialogs;
using RBD.Common.EventArgs;
using RBD.Client.Properties;
using TORNETOR.Client.Dto;

namespace RBD.Client.Forms.Controls.Planning
{
    public partial class ExamMainControl : UserControlBase, IExamMainControlExt, IExamMainControl
    {
        /// <summary>
        /// Every exam-related property of this control reads from this presenter, which is built
        /// with the ExamDateMainControl view type.
        /// </summary>
        private ExamDateMainPresenter _subjectsPresenter = new ExamDateMainPresenter(typeof(ExamDateMainControl));

        /// <summary>
        /// Replacing the presenter after Init leaves the OnExamsChanged handler attached to the old
        /// instance.
        /// </summary>
        public ExamDateMainPresenter SubjectsPresenter 
        {
            get { return _subjectsPresenter; }
            set { _subjectsPresenter = value; }
        }

        public ExamMainControl()
        {
            InitializeComponent();

            // Both filters start as empty arrays rather than null, so consumers can enumerate them
            // before any selection.
            Governments = new Guid[0];
            Areas = new Guid[0];
            // pe_Filter's VisibleChanged handler shows pn_blank whenever the icon is hidden. Both
            // are 24 pixels wide, so the radio group keeps the same left offset.
            pe_Filter.Visible = !Key.IsValnoren;

        }

        /// <summary>
        /// Each call adds another OnExamsChanged handler, so calling Init twice raises
        /// OnSubjectChange twice per change. ClearEvents does not remove these handlers.
        /// </summary>
        public void Init()
        {
            if (!Key.IsValnoren)
            {
                // For a non-VALNOREN user the selector is locked to index 1 (areas) and Governments is
                // pinned to the user's own government. Setting SelectedIndex raises
                // SelectedIndexChanged, which rebuilds the filter.
                int region = RbdGovernments.Find(Key.MOYOId).GovernmentCode;

                // The tooltip shows the GovernmentCode found for the user's MOYOId.
                pe_Filter.ToolTip = "Наложен дополнительный фильтр по МСУ - " + region;
                // ReadOnly stops the user from switching back to the government list.
                cb_selectorType.Properties.ReadOnly = true;
                cb_selectorType.SelectedIndex = 1;

                Governments = new[] { Key.MOYOId };
            }

            _subjectsPresenter.OnExamsChanged += (a, b) =>
                {
                    if (OnSubjectChange != null)
                        OnSubjectChange(this, new System.EventArgs());
                };
        }

        /// <summary>
        /// OnClick rebuilds the selector's presenter before it opens, so it reflects the current
        /// Governments or Areas.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            dictionarySelector.OnSelect += Selector_OnSelect;
            dictionarySelector.OnClick += (a, b) => UpdateFilter();
            base.OnLoad(e);
        }

        /// <summary>
        /// Обновление фильтра
        /// </summary>
        private void UpdateFilter()
        {
            // Only indices 0 and 1 are handled; each builds a fresh dictionary presenter for the
            // current RegionCode and restores the stored selection into it.
            switch (cb_selectorType.SelectedIndex)
            {
                case 0:
                    {
                        dictionarySelector.Title = "Справочник МСУ";

                        dictionarySelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, true);
                        dictionarySelector.SetSelectedValue(Governments);

                        break;
                    }
                case 1:
                    {
                        dictionarySelector.Title = "Справочник АТЕ";

                        dictionarySelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, true);
                        dictionarySelector.SetSelectedValue(Areas);

                        break;
                    }
            }

            // The selector's caption is taken from the presenter's SelectedName after
            // SetDisplayText, so it follows the restored selection.
            dictionarySelector.Presenter.SetDisplayText();
            dictionarySelector.Text = dictionarySelector.Presenter.SelectedName;
        }

        /// <summary>
        /// The sender here is a boxed DialogResult rather than a control; the cast further down
        /// depends on that.
        /// </summary>
        private void Selector_OnSelect(object sender, System.EventArgs e)
        {
            switch (cb_selectorType.SelectedIndex)
            {
                case 0:
                    {
                        Governments = dictionarySelector.Selections.Cast<Guid>().ToArray();
                        // A government selection clears Areas, so only one kind of filter is
                        // active at a time.
                        Areas = new Guid[0];

                        if (OnGovernmentAreaChange != null)
                            OnGovernmentAreaChange(this,
                                new CustomEventArgs<ExamMainFilterType>(ExamMainFilterType.Government));
                        break;
                    }
                case 1:
                    {
                        // A non-VALNOREN user is always limited to their own government, even when
                        // filtering by areas, so Governments is reset to that single id instead of
                        // being cleared.
                        if (!Key.IsValnoren)
                        {
                            Governments = new[] { Key.MOYOId };
                        }
                        else
                        {
                            Governments = new Guid[] { };
                        }

                        Areas = dictionarySelector.Selections.Cast<Guid>().ToArray();

                        if (OnGovernmentAreaChange != null)
                            OnGovernmentAreaChange(this, new CustomEventArgs<ExamMainFilterType>(ExamMainFilterType.Area));
                        break;
                    }
            }

            // Only a Yes result starts a search. Other results still store the selection and raise
            // OnGovernmentAreaChange.
            DialogResult res = (DialogResult)sender;
            if (res == System.Windows.Forms.DialogResult.Yes && OnSearch != null)
            {
                OnSearch(this, System.EventArgs.Empty);
            }

        }

        protected List<Guid> DictionarySelectedList { get; set; }
        

        public event EventHandler OnSearch;
        public event EventHandler<CustomEventArgs<ExamMainFilterType>> OnGovernmentAreaChange;
        public event EventHandler OnSubjectChange;
        public event EventHandler OnClear;
        /// <summary>
        /// Starting with a no-op handler lets this event be raised without a null check.
        /// ClearEvents does not reset it.
        /// </summary>
        public event EventHandler OnExamFormChange = (a, b) => { };

        public void ClearEvents()
        {
            //Обнуляем подписку на события, чтобы избежать множественных обращений при нескольких инициализациях 
            //несколько инициализациях контролов
            OnSearch = null;
            OnGovernmentAreaChange = null;
            OnSubjectChange = null;
            OnClear = null;
        }

        #region Properties

        private string TestTypeName
        {
            get
            {
                // Empty when the presenter has no test type selected.
                return _subjectsPresenter.CurrentTestType.HasValue
                           ? _subjectsPresenter.CurrentTestType.Value.GetDescription()
                           : string.Empty;
            }
        }

        /// <summary>
        /// Resolves IKeyCode from the container on every read. If Resolve throws, a new BL.KeyCode
        /// is used instead.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                IKeyCode key;
                try
                {
                    key = WinsdorContainer.GetContainer.Resolve<IKeyCode>();
                }
                catch (Exception)
                {
                    key = new BL.KeyCode();
                }

                return key;
            }
        }

        private void cb_selectorType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateFilter();
        }

        /// <summary>
        /// The filter is reset and OnClear raised only when the user confirms.
        /// </summary>
        private void bt_Clear_Click(object sender, System.EventArgs e)
        {
            if (ShowConfirmMessage("Хотите сбросить настройки фильтра?"))
            {
                ClearData();
                if (OnClear != null)
                    OnClear(this, e);
            }
        }

        /// <summary>
        /// After the reset, an VALNOREN user goes back to the government selector, while a non-VALNOREN
        /// user keeps the pinned government and the locked area selector.
        /// </summary>
        private void ClearData()
        {
            // The chained assignment blanks all five read-only text boxes.
            tb_Wave.Text = tb_Subj.Text = tb_Date.Text =  teExamForm.Text = testTypeNameTextEdit.Text = "";
            _subjectsPresenter.Clear();

            dictionarySelector.Text = "";
            Governments = new Guid[0];
            Areas = new Guid[0];
            _subjectsPresenter.Clear();

            if (!Key.IsValnoren)
            {
                Governments = new[] { Key.MOYOId };
            }
            else
            {
                // SelectedIndexChanged fires only if the index actually changes. If the selector
                // is already at 0, UpdateFilter does not run here.
                cb_selectorType.SelectedIndex = 0;
            }
        }

        private bool _displayButtonVisible = false;

        /// <summary>
        /// Forwarded to the presenter each time just before the schedule dialog opens.
        /// </summary>
        public bool DisplayButtonVisible
        {
            get => _displayButtonVisible;
            set => _displayButtonVisible = value;
        }

        private void bt_schedule_Click(object sender, System.EventArgs e)
        {
            _subjectsPresenter.DisplayButtonVisible = DisplayButtonVisible;
            DialogResult dr = _subjectsPresenter.CurrentView.ShowDialog(this);

            // FillData is evaluated first, so the text boxes always reflect the presenter state,
            // even when the dialog is cancelled. A search follows only when exams are selected and
            // the result is Yes.
            if (FillData() && dr == DialogResult.Yes && OnSearch != null)
                OnSearch(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Unlike bt_Clear, this asks for no confirmation and leaves Governments and Areas
        /// untouched.
        /// </summary>
        public void ScheduleClear()
        {
            _subjectsPresenter.Clear();
            FillData();

            if (OnClear != null)
                OnClear(this, System.EventArgs.Empty);
        }

        private bool FillData()
        {
            // With no exams selected, every exam text box is blanked and false tells the caller
            // not to search.
            if(!_subjectsPresenter.IsExamsSelected)
            {
                tb_Subj.Text = tb_Wave.Text = string.Empty;
                tb_Date.Text = string.Empty;
                testTypeNameTextEdit.Text = string.Empty;
                teExamForm.Text = string.Empty;

                return false;
            }

            tb_Subj.Text = _subjectsPresenter.GetSelectedSubjects();
                
            // Uses SelectedDate.Value, so a date must be set whenever exams are selected. Wave,
            // date, test type and form are filled only if an exam exists on that date.
            DatExams exam = DatExams.Find(_subjectsPresenter.SelectedDate.Value).FirstOrDefault();
            if (exam != null)
            {
                tb_Wave.Text = exam.WaveObjectCode.WaveName;
                // Takes the first three characters of the exam type description. For a description
                // "Basic" and parsed date D, this shows "Bas. - D"; a description shorter than
                // three characters throws.
                tb_Date.Text = string.Format("{0}. - {1}", exam.ExamType.GetDescription().Substring(0, 3), exam.ExamDateParsed);
                testTypeNameTextEdit.Text = TestTypeName;
                teExamForm.Text = _subjectsPresenter.GiaForm.GetDescription();
            }
            return true;

        }

        /// <summary>
        /// Changed by Init, Selector_OnSelect, ClearData, GovementSelectorEnabled and Set.
        /// </summary>
        public Guid[] Governments { get; private set; }

        public Guid[] Areas { get; private set; }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        public DateTime? ExamDate
        {
            get
            {
                return _subjectsPresenter.SelectedDate;
            }
        }

        public TestTypeCode? TestType
        {
            get
            {
                return _subjectsPresenter.CurrentTestType;
            }
        }

        /// <summary>
        /// Форма экзамена
        /// </summary>
        public GiaForm GiaForm
        {
            get
            {
                return _subjectsPresenter.GiaForm;
            }
        }

        /// <summary>
        /// Список кодов предметов, выбранных пользователем
        /// </summary>
        public int[] Subjects
        {
            get
            {
                return _subjectsPresenter.GetSelectedSubjectCodes().ToArray();
            }
        }

        public int[] Exams
        {
            get
            {
                return _subjectsPresenter.SelectedExams.ToArray();
            }
        }

        public string DisplayText
        {
            get { return dictionarySelector.Text; }
            set { dictionarySelector.Text = value; }
        }

        public ExamMainFilterType SelectedType
        {
            // The cast assumes ExamMainFilterType values match the radio indices; Set casts the
            // value back the same way.
            get { return (ExamMainFilterType)cb_selectorType.SelectedIndex; }
        }

        public bool IsVerbalExam
        {
            get { return _subjectsPresenter.IsExamFormVerbal; }
        }

        public bool IsAddonWave
        {
            get
            {
                // Takes the first exam whose normalized date equals ExamDate and gives false when
                // there is none.
                var result = DatExams.FindAll().FirstOrDefault(x => x.ExamDateNormalize == ExamDate);

                return result!=null && result.WaveCode == 3;
            }
        }

        public bool GovementSelectorEnabled
        {
            get { return dictionarySelector.Enabled; }
            set
            {
                // Disabling the selector also wipes its caption and both filters, so no hidden
                // filter stays in effect.
                dictionarySelector.Enabled = value;
                if (!value)
                {
                    dictionarySelector.Text = "";
                    Governments = new Guid[0];
                    Areas = new Guid[0];
                }
            }
        }


        #endregion


        public void RefreshExamsForGIa(bool withoutVoice)
        {
            _subjectsPresenter.ReBindView(withoutVoice);
        }

        public void EnableGovernment()
        {
            dictionarySelector.Enabled = true;
        }

        public int ExamGlobalId(int subjectCode)
        {
            // Returns -1 when no date is chosen or no exam matches.
            if (ExamDate == null)
                return -1;

            // Exam dates are compared as text. For example, 1 June 2020 becomes "2020.06.01", and
            // the first exam with that date and subject code is used.
            var exam =
                DatExams.FindAll()
                        .Where(x => x.ExamDate == ExamDate.Value.ToString("yyyy.MM.dd"))
                        .FirstOrDefault(x => x.SubjectCode.SubjectCode == subjectCode);
                       
            if (exam != null)
                return exam.ExamGlobalID;

            return -1;
        }

        private void bt_Show_Click(object sender, System.EventArgs e)
        {
            if (OnSearch != null)
                OnSearch(this, System.EventArgs.Empty);
        }

        private void pe_Filter_VisibleChanged(object sender, System.EventArgs e)
        {
            pn_blank.Visible = !pe_Filter.Visible;
        }
        /// <summary>
        /// Копируем данные
        /// </summary>
        public void Set(IExamMainControlExt preSetter)
        {
            // The arrays are assigned by reference, so this control and preSetter share the same
            // Governments and Areas instances.
            DisplayText = preSetter.DisplayText;
            Governments = preSetter.Governments;
            Areas = preSetter.Areas;

            SubjectsPresenter.CurrentWave = preSetter.SubjectsPresenter.CurrentWave;
            SubjectsPresenter.SelectedExams = preSetter.SubjectsPresenter.SelectedExams;
            SubjectsPresenter.GiaForm = preSetter.SubjectsPresenter.GiaForm;
            SubjectsPresenter.CurrentTestType = preSetter.TestType;

            // Governments and Areas must be assigned before this line: if the index changes,
            // UpdateFilter pushes them into the selector and replaces the caption set above with
            // the presenter's SelectedName.
            cb_selectorType.SelectedIndex = (int)preSetter.SelectedType;

            // Counts every exam whose global id is among the selected exams. With 2 subject codes
            // out of 3 selected exams, the subjects box reads "2 из 3: " followed by the
            // comma-joined subject names.
            var allowSubCount =
                        DatExams.FindAll().Count(x => SubjectsPresenter.SelectedExams.Contains(x.ExamGlobalID));

            var subjectCodes =
                _subjectsPresenter.GetSelectedSubjectCodes().ToArray();

            var subject =
                DatSubjects.FindAll().Where(x => subjectCodes.Contains(x.SubjectCode)).Select(x => x.SubjectCodeName);

            if (_subjectsPresenter.SelectedDate != null)
            {
                tb_Subj.Text = string.Format("{0} из {1}: {2}", subjectCodes.Length, allowSubCount, string.Join(",", subject.ToArray()));

                var exam = DatExams.Find(_subjectsPresenter.SelectedDate.Value).FirstOrDefault();
                if (exam != null)
                {
                    tb_Wave.Text = exam.WaveObjectCode.WaveName;
                    tb_Date.Text = string.Format("{0}. - {1}", exam.ExamType.GetDescription().Substring(0, 3), exam.ExamDateParsed);
                    teExamForm.Text = _subjectsPresenter.GiaForm.GetDescription();
                    testTypeNameTextEdit.Text = TestTypeName;
                }
            }
            else
            {
                // Only three boxes are blanked; the test type and exam form boxes keep their
                // previous text.
                tb_Subj.Text= tb_Wave.Text = tb_Date.Text = "";
            }


        }
    }
}
