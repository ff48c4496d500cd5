/*
 * Dialog for appointing selected participants to an essay exam, written either in their own school
 * or in another school of the same MSU. A presenter fills the exam list through
 * ParticipantsOpusOnSchool and the school list through MOYONumber, which queries the schools
 * through ActiveRecord. The user picks an exam and may tick "another OO" and choose a school.
 * Register is then raised, and the presenter reads ExamForAdd, IsAnotherOO and SchoolSelectedId.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ParticipantControls.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Массовое назначение выбранных участников на сочинение (изложение): экзамен и ОО, в которой
    /// участники его пишут — своя ОО регистрации или другая ОО того же МСУ.
    /// </summary>
    public class MassOpusSchoolsDialog : RbdForm, IMassOpusSchools
    {
        private readonly ComboBox _exams = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox _anotherOO = new CheckBox { Text = "В другой ОО", Dock = DockStyle.Top, Height = 28 };
        /// <summary>
        /// Disabled until the "another OO" checkbox is ticked; the CheckedChanged handler keeps the
        /// two in step.
        /// </summary>
        private readonly ComboBox _schools = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
        /// <summary>
        /// Last value given to MOYONumber, returned by its getter.
        /// </summary>
        private Guid? _moyo;

        public event Action Register;

        public MassOpusSchoolsDialog()
        {
            Text = "Назначение на сочинение (изложение)";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(460, 190);

            _exams.DisplayMember = "Name";
            _schools.DisplayMember = "Name";
            _anotherOO.CheckedChanged += (s, e) => _schools.Enabled = _anotherOO.Checked;
            var panel = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            // Top-docked controls stack from the last added, so from top to bottom they show the
            // label, exam list, checkbox and school list.
            panel.Controls.Add(_schools);
            panel.Controls.Add(_anotherOO);
            panel.Controls.Add(_exams);
            panel.Controls.Add(new Label { Text = "Экзамен", Dock = DockStyle.Top, Height = 18 });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            var register = new Button { Text = "Назначить", AutoSize = true };
            register.Click += (s, e) => { if (Register != null) Register(); };
            buttons.Controls.AddRange(new Control[] { close, register });
            Controls.Add(panel);
            Controls.Add(buttons);
            CancelButton = close;
        }

        public DatExams ExamForAdd
        {
            get
            {
                var item = _exams.SelectedItem as INameEntity<int>;
                // Maps the chosen item's integer ID to a DatExams record; gives null when no exam
                // is selected.
                return item == null ? null : DatExams.Find(item.ID);
            }
        }

        public Guid? SchoolSelectedId
        {
            get
            {
                var item = _schools.SelectedItem as INameEntity<Guid>;
                return item == null ? (Guid?)null : item.ID;
            }
            set
            {
                // Selects the school with the given ID, or clears the selection when the value is
                // null or not in the list; MOYONumber clears the list, so it has to be set before
                // this.
                _schools.SelectedItem = _schools.Items.Cast<INameEntity<Guid>>().FirstOrDefault(x => value.HasValue && x.ID == value.Value);
            }
        }

        public bool IsAnotherOO
        {
            get { return _anotherOO.Checked; }
            // Setting a new value also enables or disables the school list through the checkbox
            // handler.
            set { _anotherOO.Checked = value; }
        }

        /// <summary>
        /// The schools offered as "another OO" are those of this MSU.
        /// </summary>
        public Guid? MOYONumber
        {
            get { return _moyo; }
            set
            {
                _moyo = value;
                // The old list is dropped first, so a null MSU leaves no schools to choose from.
                _schools.Items.Clear();
                if (!value.HasValue) return;
                // Only schools of this government whose DeleteType is None, ordered by code and
                // labelled with code and short name, so code 5 and "School" show as "5 School".
                var schools = Castle.ActiveRecord.ActiveRecordBase<RbdSchools>.FindAll(
                        NHibernate.Criterion.Restrictions.Eq("Government.Id", value.Value),
                        NHibernate.Criterion.Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None))
                    .OrderBy(x => x.SchoolCode)
                    .Select(x => new NameEntity<Guid> { ID = x.Id, Name = string.Format("{0} {1}", x.SchoolCode, x.ShortName) })
                    .Cast<object>().ToArray();
                _schools.Items.AddRange(schools);
            }
        }

        /// <summary>
        /// Kept for the presenter; nothing in this dialog reads it.
        /// </summary>
        public Guid? OYNumber { get; set; }

        public List<INameEntity<int>> ParticipantsOpusOnSchool
        {
            set
            {
                _exams.Items.Clear();
                if (value != null) _exams.Items.AddRange(value.Cast<object>().ToArray());
                // The first exam is preselected, so ExamForAdd is not null whenever the list has
                // items.
                if (_exams.Items.Count > 0) _exams.SelectedIndex = 0;
            }
        }
    }
}
