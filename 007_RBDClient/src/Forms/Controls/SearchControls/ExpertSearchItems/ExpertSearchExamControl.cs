/*
 * Builds the expert-search filter that limits experts by exam subject, wave, exam type and test
 * type. Bind fills the subject list, wave list and test-type lookup, and changing the test type
 * rebinds the subject list. A query is built by reading Joins first, which resets ParamsValue, and
 * then Params, which appends conditions and the matching named parameters. HasChange and ClearForm
 * work against the defaults declared in the DefaultValueControl attributes on the filter
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ExpertSearchItems
{
    public partial class ExpertSearchExamControl : DevExpress.XtraEditors.XtraUserControl, ISearch 
    {
        public ExpertSearchExamControl()
        {
            InitializeComponent();
            // ParamsValue is created here so that it is never null, even before Joins is first
            // read.
            ParamsValue = new Dictionary<string, object>();
        }

        public void Bind()
        {
            // Uses the same predicate that the EditValueChanged handler uses when no test type is
            // chosen.
            BindSubjectList(DatSubjects.IsEgeSubject);
            var waveList = RBD.Client.Domain.DatWaves.FindNameEntityAll();
            cb_Wave.Bind<int>(waveList);
            // The numbers are the values that the TestTypeCode getter casts back to the enum; 0
            // ("Все") is read as no test-type filter.
            var breakTypes = new[]
                                 {
                                     new EnumDescription(5, RBD.Common.Enums.TestTypeCode.Gve.GetDescription()),
                                     new EnumDescription(4, RBD.Common.Enums.TestTypeCode.Ege.GetDescription()),
                                     new EnumDescription(0, "Все"),
                                 }.ToList();
            giaTypeComboBoxEdit.Bind(breakTypes, "Value", "Description");
            giaTypeComboBoxEdit.EditValue = 0;
        }

        private void BindSubjectList(Func<DatSubjects, bool> predicate)
        {
            cb_subjectList.ValueMember = "ID";
            cb_subjectList.DisplayMember = "Name";
            cb_subjectList.DataSource = DatSubjects.FindAllWithoutVoice().Where(predicate).Select(x => new NameEntity<int>(x.SubjectCode, x.SubjectName)).Distinct().ToList();
        }

        public bool HasChange
        {
            get { return !this.IsDefaultState(); }
        }

        public void ClearForm()
        {
            // Снимаем выделение
            bt_deselectAll_Click(null, null);
            // Чистим Combobox
            cb_Wave.EditValue = null;
            cb_Wave.RefreshEditValue();

            // Index 0 is the empty item, so ExamType reads as null after clearing.
            cb_ExamType.SelectedIndex = 0;
            giaTypeComboBoxEdit.EditValue = 0;
        }

        public string Joins
        {
            get
            {
                StringBuilder result = new StringBuilder();
                // Resetting the dictionary here means Joins must be read before Params on every
                // build. Otherwise the Dictionary.Add calls in Params would throw on keys already
                // added.
                ParamsValue = new Dictionary<string, object>();
                // Checks the same four filters that Params turns into conditions, so the join is
                // present exactly when a condition needs the ex alias.
                if (Subjects.Length > 0 || ExamType.HasValue || WaveCode.Length > 0 || TestTypeCode.HasValue)
                {
                    result.Append(@"JOIN rbd_ExpertsExams ee ON ee.ExpertID = e.ExpertID
                        JOIN dat_Exams ex on ee.ExamGlobalID = ex.ExamGlobalID ");
                }
                return result.ToString();
            }
        }

        public string Params
        {
            get
            {
                StringBuilder result = new StringBuilder();

                // Each condition ends in "and ", so the caller must append the rest of the WHERE
                // clause. An empty result means no exam filter at all.
                if (Subjects.Length > 0)
                {
                    result.Append(string.Format(" ex.SubjectCode in (:SubjectCodeExamControl) and "));
                    ParamsValue.Add("SubjectCodeExamControl", Subjects);
                }

                if (WaveCode.Length > 0)
                {
                    result.Append(string.Format(" ex.WaveCode in (:WaveCode) and "));
                    ParamsValue.Add("WaveCode", WaveCode);
                }
                     
                if(ExamType.HasValue)
                {
                    result.Append(string.Format(" ex.ExamType in (:ExamType) and "));
                    ParamsValue.Add("ExamType", ExamType);
                }

                if (TestTypeCode.HasValue)
                {
                    result.Append(@" ex.TestTypeCode = :TestTypeCode and ");
                    ParamsValue.Add("TestTypeCode", (int)TestTypeCode);
                }

                return result.ToString();
            }
        }

        public IDictionary<string, object> ParamsValue { get; private set; }

        public event Action<Control> OnClose;


        [Client.Common.DefaultValueControl(null)]
        public int? ExamType
        {
            get
            {
                // Maps the combo index to the exam type: "" at index 0 gives null, "Основная"
                // gives 0 and "Резервная" gives 1. The setter adds 1 back, and a null value leaves
                // the selection unchanged.
                return cb_ExamType.SelectedIndex > 0 ? cb_ExamType.SelectedIndex - 1 : (int?)null;
            }
            set
            {
                if (value.HasValue) cb_ExamType.SelectedIndex = value.Value + 1;
            }
        }

        [Client.Common.DefaultValueControl(new int[] { })]
        public int[] WaveCode
        {
            get
            {
                return cb_Wave.GetCobmoSelected();
            }

            set
            {
                cb_Wave.SetCobmoSelected(value);
            }
        }

        [Client.Common.DefaultValueControl(null)]
        public TestTypeCode? TestTypeCode
        {
            get
            {
                var test = Convert.ToInt32(this.giaTypeComboBoxEdit.EditValue);
                // An EditValue of 0 ("Все") or below gives null, while 4 or 5 is cast to the enum.
                return test <= 0 ? (TestTypeCode?)null : (TestTypeCode)test;
            }
            set { this.giaTypeComboBoxEdit.EditValue = value ?? null; }
        }

        [Client.Common.DefaultValueControl(new int[] {})]
        public int[] Subjects
        {
            get
            {
                var subjects = new List<int>();
                var selectedSubject = new List<int>();
                for (int i = 0; i < cb_subjectList.CheckedItems.Count; i++)
                {
                    // Each checked item is converted to its code and expanded by
                    // GetAllSubjectCodes into several codes, and all of them go into the filter.
                    var test = cb_subjectList.CheckedItems[i].ToString().To<int>();
                    var subcodes = DatSubjects.GetAllSubjectCodes(test);

                    subjects.AddRange(subcodes);
                    selectedSubject.Add(test);
                }

                // Codes 22, 2 and 52 are kept only when 22 or 2 was checked itself. For example,
                // if checking 7 expands to {7, 22}, the result is {7}. List.Remove drops only the
                // first occurrence, so a code added by two checked items survives once.
                if(!selectedSubject.Contains(22))
                {
                    subjects.Remove(22);
                }
                if (!selectedSubject.Contains(2))
                {
                    subjects.Remove(2);
                    subjects.Remove(52);
                }

                return subjects.ToArray();
            }
        }

        /// <summary>
        /// The loop runs by index over ItemCount, so it covers every bound item.
        /// </summary>
        private void bt_selectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < cb_subjectList.ItemCount; ++i)
            {
                cb_subjectList.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// ClearForm calls this handler directly with null arguments, which is why neither argument
        /// is used.
        /// </summary>
        private void bt_deselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < cb_subjectList.ItemCount; ++i)
            {
                cb_subjectList.SetItemChecked(i, false);
            }
        }

        private void giaTypeComboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            // A chosen test type shows only the subjects whose TestTypeCode equals it, while "Все"
            // falls back to the default subject set.
            if (TestTypeCode.HasValue) BindSubjectList(exam => exam.TestTypeCode == (int)TestTypeCode);
            else BindSubjectList(DatSubjects.IsEgeSubject);
        }
    }
}
