/*
 * Runs the exam-selection dialog. Construction loads exam rows from a data provider into the view,
 * then binds the test-type and GIA-form filters and the wave list. On a select action, subscribers
 * to OnExamsChanging get the chosen exams and can veto. If none vetoes, the presenter stores the
 * chosen IDs, raises OnExamsChanged and closes the view. The stored ID list is the shared state
 * that SelectedDate, DisplayDates, GetSelectedExams, IsVoice and ToString query against DatExams
 * on every access, and View_Load pushes it back into the view when it reopens.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NHibernate.Linq;
using RBD.Client.Domain;
using RBD.Client.Forms.FormCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.Extensions;
using RBD.Client.Extensions;

namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Handlers receive the exams about to be selected and set Cancel to true to keep the current
    /// selection and leave the dialog open.
    /// </summary>
    public class ExamChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ReadOnlyCollection<DatExams> Exams;
        public ExamChangingEventArgs(IList<DatExams> exams)
        {
            // The exams are wrapped, not copied, so handlers see the caller's list but cannot add
            // or remove items through it.
            Exams = new ReadOnlyCollection<DatExams>(exams);
        }
    }

    public class ExamDateMainPresenter : Presenter<IExamDateMainControl, RbdForm>
    {
        private  readonly IExamInfoEntityDataProvider _examDataProvider;
        private List<int> _selectedExams;
        /// <summary>
        /// The empty delegate lets ViewOnSelect raise this event without a null check, while
        /// OnExamsChanging has no default and is checked in ExamsChanging.
        /// </summary>
        public event EventHandler OnExamsChanged = delegate { };
        public event EventHandler<ExamChangingEventArgs> OnExamsChanging;
        private Predicate<TestTypeCode> TestTypeFilter { get; set; }

        public ExamDateMainPresenter(Type form, Predicate<TestTypeCode> filter) : base(form)
        {
            _examDataProvider = ExamInfoEntityDataProviderFactory.Create();
            TestTypeFilter = filter;
            View.Load += View_Load;
            // Both view actions share one handler, so they validate and commit the selection the
            // same way.
            View.OnSelect += ViewOnSelect;
            View.OnSelectAndShow += ViewOnSelect;
            BindView();
            _selectedExams = new List<int>();
        }

        /// <summary>
        /// By default the essay (Opus) is left out of the test type list: its exams are not planned in PPE.
        /// </summary>
        public ExamDateMainPresenter(Type form)
            : this(form, code => code != TestTypeCode.Opus) 
        { }

        private void ViewOnSelect(object sender, EventArgs eventArgs)
        {
            List<DatExams> exams;
            var examIds = View.SelectedExamIds.ToList();
            exams = DatExams.FindAll(x => examIds.Contains(x.ExamGlobalID)).ToList();
            if (ExamsChanging(exams))
            {
                // The stored list is replaced only after no subscriber vetoed, so a cancelled
                // change leaves the previous selection intact.
                _selectedExams = View.SelectedExamIds.ToList();
                OnExamsChanged(this, EventArgs.Empty);
                CurrentView.Close();
            }
            else
            {
                // Resetting DialogResult to None stops a modal Windows Forms dialog from closing
                // after a vetoed selection.
                CurrentView.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private bool ExamsChanging(IList<DatExams> exams)
        {
            if (OnExamsChanging != null)
            {
                var args = new ExamChangingEventArgs(exams);
                OnExamsChanging(this, args);
                // All subscribers share one args object, so the Cancel value left after the last
                // handler decides the outcome.
                return !args.Cancel;
            }
            // With no subscribers, every selection is accepted.
            return true;
        }

        public void BindView()
        {
            IEnumerable<ExamInfoEntity> dbEntity = _examDataProvider.GetExams();
            View.FillExams(dbEntity);
            View.BindTestTypCode(TestTypeFilter);
            // The written-and-oral form (written and oral exams on one day) is hidden unless the exams extension is enabled and the
            // GIA-9 distribution is configured.
            Predicate<GiaForm> giaFormPredicate = x => x != GiaForm.StandardAndVoice;
            if (OrlExamsExtensions.IsEnabled && ServicesPresenter.ConfigService.IsDistribGia9)
                giaFormPredicate = x => true;
            View.BindGiaForms(giaFormPredicate);
            // Wave codes come only from the loaded exams, so waves with no exams never appear in
            // the list.
            var waveCodes = dbEntity.Select(x=>x.Wave).OrderBy(x=>x).ToArray();
            // Strips the word "этап" from each wave name and trims it to give the display label.
            var wavess = (from x in DatWaves.FindAll() where waveCodes.Contains((Waves) x.Code) select x).ToNameEntity(x => (Waves) x.Code, x => x.WaveName.Replace("этап", "").Trim());
            // Резерв1 is preselected when present, otherwise the lowest wave code. With no exams
            // this gives default(Waves).
            var waveCode = waveCodes.Contains(Waves.Резерв1) ? Waves.Резерв1 : waveCodes.FirstOrDefault();
 
            View.FillWaves(wavess, waveCode);
            View.EnabledVoicePlanning(ServicesPresenter.ConfigService.EnabledVoicePlanning);
        }

        /// <summary>
        /// Only the exam list is refilled. The filters and waves keep their current values.
        /// </summary>
        public void ReBindView(bool withOutVoice)
        {
            IEnumerable<ExamInfoEntity> dbEntity = _examDataProvider.GetExamsRebind(withOutVoice);
            View.FillExams(dbEntity);
        }

        private void View_Load(object sender, EventArgs e)
        {
            if (_selectedExams != null)
                View.SelectedExamIds = _selectedExams;
            // The exam-form choice is shown outside GIA-9 distribution, or under GIA-9 when the
            // key allows voice seating.
            View.ExamFormVisible = !ServicesPresenter.ConfigService.IsDistribGia9 || KeyCodeExtensions.IsVoiceSeating(ServicesPresenter.Key);
        }

        public TestTypeCode? CurrentTestType
        {
            get { return View.CurrentTestType; }
            // Assigning null is ignored, so the view keeps its current test type.
            set { if (value.HasValue)View.CurrentTestType = value.Value; }
        }

        public Waves CurrentWave
        {
            get { return View.CurrentWave; }
            set { View.CurrentWave = value; }
        }

        public string ShortSelectedDate
        {
            get { return SelectedDate.HasValue ? SelectedDate.Value.ToShortDate() : string.Empty; }
        }

        public List<int> SelectedExams
        {
            get { return _selectedExams; }
            set { _selectedExams = value; }
        }

        public IEnumerable<DatSubjects> GetSubjects()
        {
            return GetSelectedExams().Select(s => s.SubjectCode).Distinct();
        }

        public IEnumerable<int> GetSelectedSubjectCodes()
        {
            return GetSelectedExams().Select(s => s.SubjectCode.SubjectCode).Distinct();
        }

		/// <summary>
		/// Заполняли список выбранных экзаменов
		/// </summary>
		public bool IsExamsSelected
		{
			get
			{
			    // False both before any selection and after Clear.
			    return _selectedExams.Any();
			}
		}

		/// <summary>
		/// Выбранные экзамены 
		/// </summary>
		public IEnumerable<DatExams> GetSelectedExams()
		{
			 // The filter reads _selectedExams when the result is enumerated, not when this method
			 // is called.
			 return  DatExams.FindAll().Where(w => _selectedExams.Contains(w.ExamGlobalID));
		}

       
		/// <summary>
		/// Выбранная дата
		/// </summary>
		public DateTime? SelectedDate
		{
			get
			{
				// Takes the date of the first exam found for the stored IDs. For IDs [5, 7], this
				// is the date of whichever record FindAll returns first. With no selection the
				// result is null.
				return !_selectedExams.Any() ? (DateTime?) null :
					DatExams.FindAll(_selectedExams.ToArray()).First().ExamDate.ToDate();
			}
         }

		public bool DisplayButtonVisible
		{
			get { return View.DisplayButtonVisible; }
			set { View.DisplayButtonVisible = value; }
        }

		public bool IsExamFormVerbal
		{
			get { return View.IsExamFormVerbal; }
        }

		public void Clear()
		{
			View.SelectedExamIds = new int[0];
			_selectedExams.Clear();
		}

		public HashSet<DateTime> DisplayDates
		{
			get
			{
				// Gives the distinct dates of all selected exams, so exams sharing a day produce
				// one entry. With no selection the set is empty.
				return _selectedExams.Any() 
                    ? new HashSet<DateTime>(DatExams.FindAll(_selectedExams.ToArray()).Select(x=>x.ExamDate.ToDate()))
                    : new HashSet<DateTime>();
			}
        }

		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append("Этап: {0} ");
			sb.Append("Дата: {1} ");
			sb.Append("Предметы: {2}");
			// Produces, for example, "Этап: <wave> Дата: <date> Предметы: 2 из 5: A,B".
			var str = string.Format(sb.ToString(), View.CurrentWave.GetDescription(),
				SelectedDate.HasValue ? SelectedDate.Value.ToShortDate() : string.Empty, GetSelectedSubjects());
			return str;
		}

		private IEnumerable<DatExams> FindAllExams()
		{
			var allSubjects = FindAllSubjects();
			var exams = from x in DatExams.FindAll()
						where allSubjects.Contains(x.SubjectCode)
						select x;
        return exams;
		}

		/// <summary>
		/// Keeps the subjects that match the view's current test type and whose voice flag equals
		/// the verbal-form choice.
		/// </summary>
		private IEnumerable<DatSubjects> FindAllSubjects()
		{
		    var subjects = DatSubjects.FindAll();
			var allSubjects = from x in subjects
							  where x.TestTypeCode == (int)View.CurrentTestType
								&& x.IsVoice == View.IsExamFormVerbal
							  select x;
		    return allSubjects;
		}

		public string GetSelectedSubjects()
		{
			// Counts the exams of the current test type and form on the selected date, which gives
			// the denominator in "N из M".
			var subjects = (from x in FindAllExams() where x.ExamDateNormalize == SelectedDate select x).Count();
			var str = GetSubjects().Select(x => x.SubjectCodeName).ToArray();
			return string.Format("{0} из {1}: {2}", str.Length, subjects , string.Join(",", str));
		}

		/// <summary>
		/// Считается что все экзамены на дату имеют одну форму проведения
		/// </summary>
		public bool IsVoice
		{
		    // True when any selected exam has a voice subject. An empty selection gives false.
		    get { return GetSelectedExams().Any(x => x.SubjectCode.IsVoice); }
        }

        public GiaForm GiaForm
        {
            get { return View.GiaFormSelected; }
            set { View.GiaFormSelected = value; }
        }
    }

    /// <summary>
    /// Holds one flat exam row from the data provider. BindView uses its Wave values to build the
    /// wave list, and the view fills its exam list from these rows.
    /// </summary>
    public class ExamInfoEntity
    {
        public int ExamGlobalId { get; set; }
        public string SubjectName { get; set; }
        public ExamType ExamType { get; set; }
        public DateTime ExamDate { get; set; }
        public Waves Wave { get; set; }
        public TestTypeCode TestTypeCode { get; set; }
        public bool IsVerbal { get; set; }
        public int SubjectCode { get; set; }
    }
}
