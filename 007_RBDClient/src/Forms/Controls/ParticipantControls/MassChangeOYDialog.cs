/*
 * Dialog through which a presenter moves selected participants to another school. The presenter
 * fills DataSource with the schools; the full list is kept in _data, and ShowSchools rebuilds the
 * visible list from it whenever the search text or the data changes. The buttons only raise
 * events: OnFilter on refresh, OnChangeSchool once a school is picked, and OnCancelChangeSchool
 * once the presenter has enabled that button. ChangeOpusSchoolAppoint asks the user, in up to two
 * questions, which essay appointments move with the participants.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ParticipantControls.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Массовая смена ОО регистрации выбранных участников: список ОО (МСУ участников), поиск по
    /// коду или названию, перевод в выбранную ОО и отмена последнего перевода.
    /// </summary>
    public class MassChangeOYDialog : RbdForm, IMassChangeOYDialog
    {
        private readonly TextBox _find = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox _schools = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };
        /// <summary>
        /// Starts disabled; only the CancelLastChangeEnabled setter turns it on.
        /// </summary>
        private readonly Button _cancelLast = new Button { Text = "Отменить последний перевод", AutoSize = true, Enabled = false };
        /// <summary>
        /// Full, unfiltered school list; the list box shows a filtered, relabelled copy of it.
        /// </summary>
        private List<NameEntity<Guid>> _data = new List<NameEntity<Guid>>();

        public event EventHandler OnFilter;
        public event EventHandler OnChangeSchool;
        public event EventHandler OnCancelChangeSchool;

        public MassChangeOYDialog()
        {
            Text = "Смена ОО участников";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(520, 440);
            // Starts as an empty array, so reading GovernmentIds before the presenter sets it does
            // not give null.
            GovernmentIds = new Guid[0];

            _find.TextChanged += (s, e) => ShowSchools();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            var change = new Button { Text = "Перевести", AutoSize = true };
            var refresh = new Button { Text = "Обновить", AutoSize = true };
            change.Click += (s, e) =>
            {
                // Without a selected school the event is not raised and a warning is shown
                // instead.
                if (SelectedRow == null) { ShowWarningMessage("Не выбрана ОО"); return; }
                if (OnChangeSchool != null) OnChangeSchool(this, EventArgs.Empty);
            };
            _cancelLast.Click += (s, e) => { if (OnCancelChangeSchool != null) OnCancelChangeSchool(this, EventArgs.Empty); };
            refresh.Click += (s, e) => { if (OnFilter != null) OnFilter(this, EventArgs.Empty); };
            // With right-to-left flow, the first button added, Close, sits at the right edge.
            buttons.Controls.AddRange(new Control[] { close, change, _cancelLast, refresh });
            // Docked controls are laid out from the last added to the first, so the buttons take
            // the bottom, the label goes above the search box, and the list, added first, fills
            // what remains.
            Controls.Add(_schools);
            Controls.Add(_find);
            Controls.Add(new Label { Text = "Поиск ОО (код или название)", Dock = DockStyle.Top, Height = 18 });
            Controls.Add(buttons);
            CancelButton = close;
        }

        private void ShowSchools()
        {
            var text = _find.Text.Trim();
            _schools.Items.Clear();
            // An empty search shows every school; otherwise a school matches when its code equals
            // the text exactly or its name contains the text in any case, so "1" finds code 1, but
            // finds code 12 only if its name holds "1".
            _schools.Items.AddRange(_data
                .Where(x => text.Length == 0 || Convert.ToString(x.Data) == text || (x.Name ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                .OrderBy(x => Convert.ToInt32(x.Data))
                .Select(x => (object)new NameEntity<Guid> { ID = x.ID, Data = x.Data, Name = string.Format("{0} {1}", x.Data, x.Name) })
                .ToArray());
        }

        public IEnumerable<NameEntity<Guid>> DataSource
        {
            set
            {
                // Null is taken as an empty list, and the current search text is applied again to
                // the new data.
                _data = (value ?? new NameEntity<Guid>[0]).ToList();
                ShowSchools();
            }
        }

        public Guid[] GovernmentIds { get; set; }

        /// <summary>
        /// No area filter: schools of every area of the MSU.
        /// </summary>
        public Guid[] AreaIds
        {
            get { return new Guid[0]; }
        }

        public NameEntity<Guid> SelectedRow
        {
            get { return _schools.SelectedItem as NameEntity<Guid>; }
        }

        public bool CancelLastChangeEnabled
        {
            set { _cancelLast.Enabled = value; }
        }

        public string SchoolCodeName
        {
            // Returns the displayed label, code and name together, as built in ShowSchools.
            get { return SelectedRow == null ? string.Empty : SelectedRow.Name; }
        }

        public ChangeOutgoingSchoolParams ChangeOpusSchoolAppoint()
        {
            var result = new ChangeOutgoingSchoolParams
            {
                ChangeOpusSchoolRegistration = ShowConfirmYesNoMessage(
                    "Перенести назначения участников на сочинение (изложение) в прежней ОО в новую ОО?", "Смена ОО")
            };
            // The second question is asked only after a yes to the first, so
            // ChangeOtherOpusSchoolRegistration is true only when ChangeOpusSchoolRegistration is
            // too.
            if (result.ChangeOpusSchoolRegistration)
                result.ChangeOtherOpusSchoolRegistration = ShowConfirmYesNoMessage(
                    "Перенести в новую ОО и назначения на сочинение (изложение) в других ОО?", "Смена ОО");
            return result;
        }
    }
}
