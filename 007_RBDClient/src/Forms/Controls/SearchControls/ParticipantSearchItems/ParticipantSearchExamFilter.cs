/*
 * Keeps three checked lists of waves, subjects and exams, which Bind fills from the dictionaries,
 * and exposes the checked IDs as int arrays. Its ISearch members add nothing to a query: Joins and
 * Params are empty and ParamsValue is null. Sections use it through ExamCondition, which turns the
 * checks into clauses on the exam alias e and writes their values into the section's dictionary.
 * Bind has to run before the array setters have any effect, because Check only marks items already
 * in a list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls.MVP;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    /// <summary>
    /// Общий фильтр экзаменов разделов поиска участников: этапы, предметы и экзамены (даты),
    /// которые разделы регистрации, планирования, бланков, апелляций, результатов и справок
    /// подставляют в свои условия. Сам условий не добавляет.
    /// </summary>
    public class ParticipantSearchExamFilter : XtraUserControl, ISearch
    {
        /// <summary>
        /// The items are the entities themselves, shown by Name; Checked and Check cast them back
        /// to INameEntity&lt;int&gt; to read the ID.
        /// </summary>
        private readonly CheckedListBox _waves = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
        private readonly CheckedListBox _subjects = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
        private readonly CheckedListBox _exams = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };

        public ParticipantSearchExamFilter()
        {
            Height = 150;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 18));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = "Этапы", AutoSize = true }, 0, 0);
            table.Controls.Add(new Label { Text = "Предметы", AutoSize = true }, 1, 0);
            table.Controls.Add(new Label { Text = "Экзамены", AutoSize = true }, 2, 0);
            table.Controls.Add(_waves, 0, 1);
            table.Controls.Add(_subjects, 1, 1);
            table.Controls.Add(_exams, 2, 1);
            Controls.Add(table);
        }

        public void Bind()
        {
            Fill(_waves, DatWaves.FindNameEntityAll());
            Fill(_subjects, DatSubjects.FindNameEntityAll());
            Fill(_exams, DatExams.FindNameEntityAll());
        }

        private static void Fill(CheckedListBox list, IEnumerable<INameEntity<int>> items)
        {
            list.Items.Clear();
            // Items are replaced, not merged, so calling Bind again drops any earlier checks.
            list.Items.AddRange(items.Cast<object>().ToArray());
        }

        private static int[] Checked(CheckedListBox list)
        {
            // IDs come in list order; the result is an empty array, never null, when nothing is
            // checked.
            return list.CheckedItems.Cast<INameEntity<int>>().Select(x => x.ID).ToArray();
        }

        private static void Check(CheckedListBox list, int[] ids)
        {
            // null unchecks everything; IDs without a matching item are ignored.
            ids = ids ?? new int[0];
            for (var i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, ids.Contains(((INameEntity<int>)list.Items[i]).ID));
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] WaveCode
        {
            get { return Checked(_waves); }
            set { Check(_waves, value); }
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] Subjects
        {
            get { return Checked(_subjects); }
            set { Check(_subjects, value); }
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] ExamIds
        {
            get { return Checked(_exams); }
            set { Check(_exams, value); }
        }

        public bool HasChange
        {
            // Each property read rebuilds its array from the list, so this reads all three lists
            // every time.
            get { return WaveCode.Length > 0 || Subjects.Length > 0 || ExamIds.Length > 0; }
        }

        public void ClearForm()
        {
            // One empty array is shared by the three setters, which only read it, so every item
            // ends up unchecked.
            WaveCode = Subjects = ExamIds = new int[0];
        }

        public string Joins
        {
            get { return string.Empty; }
        }

        public string Params
        {
            get { return string.Empty; }
        }

        public IDictionary<string, object> ParamsValue
        {
            get { return null; }
        }

        /// <summary>
        /// The condition "the exam e (dat_Exams) is one of the filtered" with its parameters named
        /// by the section's prefix; empty without a filter.
        /// </summary>
        public string ExamCondition(string prefix, IDictionary<string, object> values)
        {
            // Example: prefix "apl", wave 1 and exams 5 and 7 checked, and no subjects, give " and
            // e.WaveCode in (:aplWaves) and e.ExamGlobalID in (:aplExams)" with values aplWaves =
            // [1] and aplExams = [5, 7]. Each clause starts with " and " so it can follow an
            // existing where. values must not be null, and existing keys are overwritten.
            var condition = string.Empty;
            if (WaveCode.Length > 0)
            {
                condition += string.Format(" and e.WaveCode in (:{0}Waves)", prefix);
                values[prefix + "Waves"] = WaveCode;
            }
            if (Subjects.Length > 0)
            {
                condition += string.Format(" and e.SubjectCode in (:{0}Subjects)", prefix);
                values[prefix + "Subjects"] = Subjects;
            }
            if (ExamIds.Length > 0)
            {
                condition += string.Format(" and e.ExamGlobalID in (:{0}Exams)", prefix);
                values[prefix + "Exams"] = ExamIds;
            }
            return condition;
        }
    }
}
