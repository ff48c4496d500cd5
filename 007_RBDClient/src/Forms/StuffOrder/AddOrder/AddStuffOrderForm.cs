/*
 * Dialog for creating a stuff order, made of four dependent drop-down lists: technology, test
 * type, subject and exam date. Each selection change in the first three lists raises an event. The
 * presenter answers it by filling the next list with BindTestTypes, BindSubjects or BindExams.
 * Pressing "Создать" only raises OnCreateOrder, and the presenter then reads the selections back
 * as nullable IDs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.StuffOrder.AddOrder
{
    /// <summary>
    /// Создание заявки на тиражирование (IAddStuffOrder): технология (или тип работ при
    /// распределении ГИА-9), экзамен (предмет) и дата экзамена; каждый выбор сообщает
    /// презентеру, который заполняет следующий список.
    /// </summary>
    public class AddStuffOrderForm : RbdForm, IAddStuffOrder
    {
        /// <summary>
        /// All four lists share the settings from CreateList, so items bind by ID and show Name.
        /// </summary>
        private readonly ComboBox _technologies = CreateList();
        private readonly ComboBox _testTypes = CreateList();
        private readonly ComboBox _subjects = CreateList();
        private readonly ComboBox _exams = CreateList();
        private readonly Label _technologyLabel = CreateLabel("Технология");
        private readonly Label _testTypeLabel = CreateLabel("Тип работ");

        /// <summary>
        /// Empty delegates let the handlers below raise these events without a null check.
        /// </summary>
        public event EventHandler OnCreateOrder = delegate { };
        public event EventHandler OnTechnologyChanged = delegate { };
        public event EventHandler OnRegionQueryTypeChanged = delegate { };
        public event EventHandler OnTestTypeChanged = delegate { };
        public event EventHandler OnSubjectChanged = delegate { };

        public AddStuffOrderForm()
        {
            Text = "Создание заявки на тиражирование";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(_technologyLabel, 0, 0);
            table.Controls.Add(_technologies, 1, 0);
            table.Controls.Add(_testTypeLabel, 0, 1);
            table.Controls.Add(_testTypes, 1, 1);
            table.Controls.Add(CreateLabel("Экзамен"), 0, 2);
            table.Controls.Add(_subjects, 1, 2);
            table.Controls.Add(CreateLabel("Дата экзамена"), 0, 3);
            table.Controls.Add(_exams, 1, 3);

            // Only these three lists trigger the cascade, and choosing an exam date raises
            // nothing.
            _technologies.SelectedIndexChanged += (s, e) => OnTechnologyChanged(this, EventArgs.Empty);
            _testTypes.SelectedIndexChanged += (s, e) => OnTestTypeChanged(this, EventArgs.Empty);
            _subjects.SelectedIndexChanged += (s, e) => OnSubjectChanged(this, EventArgs.Empty);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var create = new Button { Text = "Создать", AutoSize = true };
            // The create button has no DialogResult, so the dialog stays open until the presenter
            // closes it. Cancel closes it through its DialogResult.
            create.Click += (s, e) => OnCreateOrder(this, EventArgs.Empty);
            buttons.Controls.AddRange(new Control[] { cancel, create });

            Controls.Add(table);
            Controls.Add(buttons);
            // Enter raises OnCreateOrder through the create button, and Escape cancels.
            AcceptButton = create;
            CancelButton = cancel;
        }

        private static ComboBox CreateList()
        {
            return new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
        }

        private static Label CreateLabel(string text)
        {
            return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
        }

        /// <summary>
        /// Заполняет список; первый элемент становится выбранным (и сообщает о выборе).
        /// </summary>
        internal static void Bind(ComboBox list, IEnumerable<INameEntity<int>> items)
        {
            // A null item list is treated as empty.
            var source = items == null ? new List<INameEntity<int>>() : items.ToList();
            // DataSource is cleared first because Items cannot be changed while a data source is
            // bound.
            list.DataSource = null;
            list.Items.Clear();
            list.DisplayMember = "Name";
            list.ValueMember = "ID";
            // Binding a non-empty list selects its first item, which fires SelectedIndexChanged
            // and moves the cascade to the next list.
            list.DataSource = source;
            // For an empty list the selection is cleared, so Selected returns null.
            if (source.Count == 0) list.SelectedIndex = -1;
        }

        internal static int? Selected(ComboBox list)
        {
            var item = list.SelectedItem as INameEntity<int>;
            return item == null ? (int?)null : item.ID;
        }

        public int Technology
        {
            // Returns 0 when no technology is selected.
            get { return Selected(_technologies) ?? 0; }
        }

        public int? SelectedExam
        {
            get { return Selected(_exams); }
        }

        public int? SelectedSubject
        {
            get { return Selected(_subjects); }
        }

        public int? SelectedTestType
        {
            get { return Selected(_testTypes); }
        }

        public bool TestTypesVisible
        {
            // The label and the list are shown or hidden together.
            set { _testTypes.Visible = _testTypeLabel.Visible = value; }
        }

        public bool TechnologyVisible
        {
            set { _technologies.Visible = _technologyLabel.Visible = value; }
        }

        public void BindSubjects(IEnumerable<INameEntity<int>> subjects)
        {
            Bind(_subjects, subjects);
            // When there are no subjects, the date list is emptied as well, so it does not keep
            // dates from the previously chosen subject.
            if (_subjects.Items.Count == 0) Bind(_exams, null);
        }

        public void BindExams(IEnumerable<INameEntity<int>> exams)
        {
            Bind(_exams, exams);
        }

        public void BindTechnologies(IEnumerable<INameEntity<int>> technologies)
        {
            Bind(_technologies, technologies);
        }

        public void BindTestTypes(IEnumerable<INameEntity<int>> items)
        {
            Bind(_testTypes, items);
        }
    }
}
