/*
 * Lets the user narrow a report to a wave, an exam date and a subject, where each choice refills
 * the next box. Init must run after the constructor: it binds the wave list and the form box,
 * preselecting Ege and leaving out Opus and Other. Choosing a wave clears the date and subject,
 * then lists that wave's dates for the current form, each labelled with its subjects. Choosing a
 * date lists that date's subjects under a leading all-subjects entry, preselects that entry and
 * raises OnSelect. A later subject change raises OnSelect again, and subscribers read the Selected
 * properties.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Reporting.MVP;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Reporting
{
    /// <summary>
    /// Это просто замена старого ExamSelectorControl, который был изменён по причине перевода экзаменов на коды
    /// </summary>
    public partial class ExamSelectorExControl : XtraUserControl, IExamSelectorExControl
    {
        public ExamSelectorExControl()
        {
            InitializeComponent();
        }

        public int? SelectedWave
        {
            get
            {
                // The "as" cast yields null when the box is empty or holds a non-int value, and
                // the wave handler then does nothing.
                return cb_waves.EditValue as int?;
            }
            set
            {
                cb_waves.EditValue = value;
            }           
        }

        /// <summary>
        /// Falls back to Ege while the form box is empty, the same value Init preselects, so
        /// date lookups always get a form.
        /// </summary>
        public int SelectedGia
        {
            get
            {
                if (cbGiaForm.EditValue == null)
                    return (int)TestTypeCode.Ege;
                return ((NameEntity<int>)cbGiaForm.EditValue).ID;
            }
        }

        /// <summary>
        /// Resolved from the container on every read, not cached.
        /// </summary>
        protected IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }
        public string SelectedExamDate { get { return cb_dates.EditValue as string; } }
        public int? SelectedExam { get { return cb_subjects.EditValue as int?; } }

        /// <summary>
        /// Вызывать после конструктора. Инициализиурет внутренние поля и события с помощью классов бизнес-логики
        /// </summary>
        public void Init()
        {
            var wnames = DatWaves.FindNameEntityAll();
            cb_waves.Bind(wnames);
            cbGiaForm.Bind(TestTypeCode.Ege, x =>
                x != TestTypeCode.Opus && 
                x != TestTypeCode.Other);
        }

        private void cb_waves_EditValueChanged(object sender, EventArgs e)
        {
            if (SelectedWave == null)
                return;

            // Reset the date and subject boxes so a choice made under the previous wave is not
            // kept.
            cb_dates.EditValue = null;
            cb_subjects.EditValue = null;
            cb_subjects.Properties.DataSource = null;
            cb_subjects.Properties.NullText = "Выберите из списка";
            var dates = DatExams.FindDates(SelectedWave, SelectedGia.ToGia(), null);
            // Exams are filtered only by IsEgeExam here, not by wave or form; the date match below
            // narrows them.
            var gia = DatExams.FindAll(DatExams.IsEgeExam);

            // Entries with a null ID keep their name. For the others, the raw date string in Name
            // is matched exactly against ExamDate before being replaced, e.g. two matching exams
            // give "short date   code1 - name1, code2 - name2".
            foreach (var item in dates)
                if (item.ID != null)
                    item.Name = Convert.ToDateTime(item.Name).ToShortDate() + @"   " +
                                string.Join(@", ", gia.Where(x => x.ExamDate == item.Name).OrderBy(x => x.SubjectCode.SubjectCode)
                                    .Select(x => $@"{x.SubjectCode.SubjectCode} - {x.SubjectCode.SubjectName}").ToArray());

            cb_dates.Bind(dates);
        }

        private void cb_dates_EditValueChanged(object sender, EventArgs e)
        {
            if (SelectedExamDate == null)
                return;

            // Subjects are matched to the selected date by plain string equality with ExamDate.
            var gia = DatExams.FindAll(DatExams.IsEgeExam);

            var subjects = gia.Where(x => x.ExamDate == SelectedExamDate)
                .OrderBy(x => x.SubjectCode.SubjectCode)
                .Select(x => new NameEntity<int?>
                {
                    ID = x.ExamGlobalID,
                    Name = $@"{x.SubjectCode.SubjectCode} - {x.SubjectCode.SubjectName}"
                })
                .Cast<INameEntity<int?>>()
                .ToList();

            // A null ID stands for all subjects, so a null SelectedExam means no subject filter.
            subjects.Insert(0, new NameEntity<int?>(null, @"По всем предметам"));
            cb_subjects.Bind(subjects);

            if (subjects.Count > 0)
            {
                cb_subjects.EditValue = subjects[0].ID;
                // Since that entry's value is null, the box shows NullText, so it is set to the
                // entry's label.
                cb_subjects.Properties.NullText = subjects[0].Name;
            }
            else
            {
                cb_subjects.Properties.NullText = "Выберите из списка";
            }

            OnSelect?.Invoke();
        }

        private void cb_subjects_EditValueChanged(object sender, EventArgs e)
        {
            OnSelect?.Invoke();
        }

        public delegate void OnExamSelect();
        public event OnExamSelect OnSelect;
    }
}
