/*
 * Filter panel where the user picks a wave (Этап), then a subject, then one exam date for that
 * pair. A subject change, or a wave change once a subject is set, reloads the dates through
 * PopulateExamDates. That method preselects the earliest date when none is shown and raises
 * SelectedExamChanged. Picking a date directly only forwards the change as OnExamDateChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning.FilterControls.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Planning.FilterControls
{
    public partial class ExamsControl : DevExpress.XtraEditors.XtraUserControl, IFilterExamsControl
    {
        public ExamsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Набор дат экзаменов для заполнения комбо
        /// </summary>
        public List<INameEntity<int>> ExamDates
        {
            set
            {
                cb_ExamDates.Bind(value);
            }
        }

        /// <summary>
        /// Набор этапов для заполнения комбо
        /// </summary>
        public List<INameEntity<int>> WavesList
        {
            set
            {
                cb_Waves.Bind(value);
            }
        }

        /// <summary>
        /// Выбранная дата экзамена
        /// </summary>
        public string DateSelected
        {
            get
            {
                // Parses the shown text, since EditValue holds the exam ID; gives an empty string
                // when nothing is chosen or the text is not a date, otherwise year, month and day
                // joined by dots, year first.
                if (cb_ExamDates.EditValue != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(cb_ExamDates.Text, out dt))
                        return dt.ToString("yyyy.MM.dd");
                }
                return "";
            }
        }

        /// <summary>
        /// Выбранный этап
        /// </summary>
        public int? SelectedWave
        {
            get
            {
                return (int?)cb_Waves.EditValue;
            }
            set
            {
                cb_Waves.EditValue = value;
            }
        }

        /// <summary>
        /// Набор предметов для заполнения комбо
        /// </summary>
        public List<INameEntity<int>> SubjectsList
        {
            set
            {
                cb_Subjects.Bind(value);
            }
        }

        /// <summary>
        /// Выбранный предмет
        /// </summary>
        public int? SelectedSubject
        {
            get
            {
                return (int?)cb_Subjects.EditValue;
            }
            set
            {
                cb_Subjects.EditValue = value;
            }
        }

        /// <summary>
        /// Наименование выбранного предмета
        /// </summary>
        public string SelectedSubjectName
        {
            get
            {
                return cb_Subjects.EditValue != null ? cb_Subjects.Text : "";
            }
        }

        /// <summary>
        /// Событие, срабатывающее при выборе предмета или даты экзамен
        /// </summary>
        public event EventHandler<CustomEventArgs<DatExams>> SelectedExamChanged = delegate { };

        /// <summary>
        /// Событие, срабатывающее при выборе даты экзамена
        /// </summary>
        public event EventHandler OnExamDateChanged;

        /// <summary>
        /// Выбранный экзамен
        /// </summary>
        public DatExams ExamSelected
        {
            get
            {
                // The date combo's value is the exam ID; every read looks the exam up again
                // through DatExams.Find.
                int? exam_id = (int?)cb_ExamDates.EditValue;
                if (!exam_id.HasValue)
                    return null;
                else
                {
                    DatExams result = DatExams.Find(exam_id);
                    return result;
                }
            }
        }
        /// <summary>
        /// Очистка состояния контрола
        /// </summary>
        public void ClearFilter()
        {
            SelectedWave = null;
            SelectedSubject = null;
            ExamDates = null;
            // With the value nulled, the next PopulateExamDates sees an empty combo and preselects
            // the earliest date again.
            cb_ExamDates.EditValue = null;
        }

        /// <summary>
        /// Заполенние выпадающего списка датами выбранного этапа и предмета
        /// </summary>
        private void PopulateExamDates()
        {
            // Each entry's Name holds a date string; the loop rewrites parsed names to short-date
            // form and tracks the ID of the earliest date.
            List<INameEntity<int>> dates = DatExams.FindNameEntityAll(SelectedWave, SelectedSubject);

            int id_minDate = 0;
            DateTime minDate = DateTime.MaxValue;
            DateTime date;
            foreach (INameEntity<int> eDate in dates)
            {
                date = DateTime.MaxValue;
                DateTime.TryParse(eDate.Name, out date);
                eDate.Name = date != DateTime.MaxValue ? date.ToShortDate() : eDate.Name;

                // Because of <=, when several entries share the earliest date the last of them
                // wins; with no entries id_minDate stays 0 but the Count check below keeps it
                // unused.
                if (date <= minDate)
                {
                    minDate = date;
                    id_minDate = eDate.ID;
                }
            }


            ExamDates = dates;
            // An existing choice is kept and only an empty combo gets the earliest date; setting
            // EditValue runs cb_ExamDates_EditValueChanged, so OnExamDateChanged fires before
            // SelectedExamChanged.
            if (dates.Count > 0 && (cb_ExamDates.EditValue == null || cb_ExamDates.Text == ""))
            {
                cb_ExamDates.EditValue = id_minDate;
            }

            // SelectedExamChanged starts with an empty delegate, so it needs no null check; it is
            // raised whenever an exam is selected, even if the choice did not change.
            if (ExamSelected != null) SelectedExamChanged(this, new CustomEventArgs<DatExams>(ExamSelected));
        }

        /// <summary>
        /// Событие при изменении значения выпадающего списка - Этапы работ
        /// </summary>
        private void cb_Waves_EditValueChanged_1(object sender, EventArgs e)
        {
            SelectedWave = (int?)cb_Waves.EditValue;
            SelectedSubject = (int?)cb_Subjects.EditValue;
            // Without a subject there is nothing to look up, so a wave change alone leaves the
            // date list as it was.
            if (SelectedSubject.HasValue)
            {
                PopulateExamDates();
            }
        }

        /// <summary>
        /// Событие при изменении значения выпадающего списка - Предметы
        /// </summary>
        private void cb_Subjects_EditValueChanged(object sender, EventArgs e)
        {
            // A subject change always reloads, even to no subject; FindNameEntityAll receives both
            // values as they are, nulls included.
            SelectedWave = (int?)cb_Waves.EditValue;
            SelectedSubject = (int?)cb_Subjects.EditValue;
            PopulateExamDates();
        }
        
        /// <summary>
        /// Passes the combo itself as sender; this event has no default handler, hence the null
        /// check.
        /// </summary>
        private void cb_ExamDates_EditValueChanged(object sender, EventArgs e)
        {
            // signal the event for outside
            if (OnExamDateChanged != null)
            {
                OnExamDateChanged(sender, e);
            }
        }
    }
}
