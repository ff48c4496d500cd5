/*
 * Lets the user pick an exam wave, a GIA form, an exam date and optionally a subject, and returns
 * the exams that match. The GIA form handler and cbSubjects_EditValueChanged call LoadDates, which
 * rebuilds the date list for the chosen wave and form and then raises OnSelect. A date change
 * rebuilds the subject list and raises OnSelect again. Init must run first to bind the waves and
 * forms and to decide whether an empty-date entry is offered. The panel visibility flags feed
 * GetHeight, which sizes the inner panel and, if given, the owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Reporting.MVP;
using RBD.Client.Properties;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Reporting
{
    public partial class ExamDateSelectorControl : DevExpress.XtraEditors.XtraUserControl, IExamDateSelectorControl
    {
        #region Fields

        public delegate void OnExamDateSelect();
        /// <summary>
        /// The default accepts every exam. Both GetExams and DatExams.FindDates apply this filter,
        /// so narrowing it limits the offered dates and subjects alike.
        /// </summary>
        public Func<DatExams, bool> ExamFilter = (exam => true);
        private bool _showSubjectSelector;
        private bool _showGiaSelector = true;

        #endregion

        #region Events

        public event OnExamDateSelect OnSelect;

        #endregion

        #region Constructors

        public ExamDateSelectorControl()
        {
            InitializeComponent();

            lbl_Gia.Text = "Форма ГИА:";
            // Each call recomputes the height from the current flags, so the GIA panel ends up
            // shown and the subject panel hidden.
            ShowGiaSelector(true, null);
            ShowSubjectSelector(false, null);
        }

        #endregion

        #region Methods

        public void ShowGiaSelector(bool show, UserControl owner)
        {
            // The chained assignment keeps the flag and the panel's visibility in step; GetHeight
            // and LoadDates read the flag.
            _showGiaSelector = giaFormPanelControl.Visible = show;

            if (owner != null)
                owner.Height = GetHeight();

            panelControl1.Height = GetHeight();
        }

        public void ShowSubjectSelector(bool show, UserControl owner)
        {
            _showSubjectSelector = subjectPanelControl.Visible = show;

            if (owner != null)
                owner.Height = GetHeight();

            panelControl1.Height = GetHeight();
        }

        private int GetHeight()
        {
            // Only visible optional panels count, plus 10 pixels. For example, with all panels 30
            // high and the subject panel hidden: 30 + 30 + 30 + 10 = 100.
            return wavePanelControl.Height
                   + examDatePanelControl.Height
                   + (_showGiaSelector ? giaFormPanelControl.Height : 0)
                   + (_showSubjectSelector ? subjectPanelControl.Height : 0)
                   + 10;
        }

        private bool HasEmptyDate { get; set; }
        public Gia SelectedGia
        {
            get
            {
                // A hidden dropdown falls back to Gia11. A visible one with nothing chosen returns
                // 0 cast to Gia.
                if (!ddl_Gia.Visible) return Gia.Gia11;
                if (ddl_Gia.EditValue == null) return 0;
                return (Gia)ddl_Gia.EditValue;
            }

        }

        public int? SelectedSubjectCode
        {
            // This is null while the subject panel is hidden, and also for the "all subjects"
            // entry, whose ID is null; in both cases GetSelectedExams skips subject filtering.
            get { return _showSubjectSelector ? (int?)subjectLookUpEdit.EditValue : null; }
        }

        public int? SelectedWave
        {
            get { return (int?)cbWaves.EditValue; }
            set { cbWaves.EditValue = value; }
        }

        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public string SelectedExamDate
        {
            get { return cbDates.EditValue != null ? cbDates.EditValue.ToString() : null; }
        }

        public DatExams[] GetSelectedExams()
        {
            // The filters chain lazily: first by the raw date string, then by subject code.
            // ToArray runs the query once.
            var exams = GetExams();

            if (SelectedExamDate != null)
                exams = exams.Where(x => x.ExamDate == SelectedExamDate);

            if (SelectedSubjectCode.HasValue)
                exams = exams.Where(x => x.SubjectCode.SubjectCode == SelectedSubjectCode);

            return exams.ToArray();
        }

        public int[] GetExamIds()
        {
            return GetSelectedExams().Select(x => x.ExamGlobalID).ToArray();
        }

        public virtual void Init(bool hasEmptyDate)
        {
            HasEmptyDate = hasEmptyDate;
            cbWaves.Bind(DatWaves.FindNameEntityAll());
            ddl_Gia.Bind(new List<INameEntity<int>>
                             {
                                 new NameEntity<int>((int) Gia.Gia11, Gia.Gia11.GetDescription()),
                                 new NameEntity<int>((int) Gia.Gia9,Gia.Gia9.GetDescription() )
                             });
        }

        private IEnumerable<DatExams> GetExams()
        {
            var dates = DatExams.FindAllByGia(SelectedGia).Where(ExamFilter);

            return dates;
        }

        private void LoadDates()
        {
            // Dates cannot be listed without a wave, nor while a shown GIA selector has no value.
            if (SelectedWave == null)
                return;


            if (_showGiaSelector && ddl_Gia.EditValue == null)
                return;

            var dates = DatExams.FindDates(ExamFilter, SelectedWave, SelectedGia, null);
            var datAllExams = GetExams();

            if (HasEmptyDate)
            {
                // The empty-date entry has a null ID, so the loop below skips it and its caption
                // stays as written.
                dates.Insert(0, new NameEntity<string>(null, "Дата не задана"));
            }

            foreach (var item in dates)
            {
                if (item.ID == null)
                {
                    continue;
                }

                // Name holds the raw date string. It is matched against ExamDate before being
                // replaced with the short date, three spaces, and that date's subject names
                // ordered by subject code.
                item.Name = Convert.ToDateTime(item.Name).ToShortDate()
                            + "   "
                            + string.Join(", ", datAllExams
                                                .Where(x => x.ExamDate == item.Name)
                                                .OrderBy(x => x.SubjectCode.SubjectCode)
                                                .Select(x => x.SubjectCode.SubjectName)
                                                .ToArray());
            }
            cbDates.Bind(dates);
            // With an empty-date entry, it is preselected, and its caption becomes the null text
            // because its ID is null. Otherwise the box is cleared and prompts for a choice.
            if (dates.Count > 0 && HasEmptyDate)
            {
                cbDates.EditValue = dates[0].ID;
                cbDates.Properties.NullText = dates[0].Name;
            }
            else
            {
                cbDates.Properties.NullText = "Выберите из списка";
                cbDates.EditValue = null;
            }

            if (OnSelect != null)
            {
                OnSelect();
            }
        }

        protected virtual void cbSubjects_EditValueChanged(object sender, EventArgs e)
        {
            LoadDates();
        }

        protected virtual void cbDates_EditValueChanged(object sender, EventArgs e)
        {
            // The list always starts with a null-ID "all subjects" entry. The exams of the chosen
            // date are added only when a date is set.
            var lst = new List<INameEntity<int?>>
                          {
                              new NameEntity<int?>(null, "Все предметы")
                          };

            if (!string.IsNullOrEmpty(SelectedExamDate))
            {
                var exams = GetExams();

                lst.AddRange(
                    exams.Where(x => x.ExamDate == SelectedExamDate)
                        .OrderBy(x => x.SubjectCode.SubjectCode)
                        .Select(x => new NameEntity<int?>
                                              {
                                                  ID = (x.SubjectCode.SubjectCode),
                                                  Name = (x.SubjectCode.SubjectName)
                                              }).Cast<INameEntity<int?>>());
            }

            subjectLookUpEdit.Bind(lst);

            if (OnSelect != null)
            {
                OnSelect();
            }
        }

        private void subjectLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // A subject change only notifies listeners; the exams are re-read on demand through
            // GetSelectedExams.
            if (OnSelect != null)
            {
                OnSelect();
            }
        }

        #endregion

        private void ddl_Gia_EditValueChanged(object sender, EventArgs e)
        {
            LoadDates();
        }
    }
}
