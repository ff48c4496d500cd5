/*
 * Card of one oral-exam auditorium group, together with a variant for a single auditorium that
 * hides the oral auditorium list. The presenter fills the card through the view interface:
 * RefreshData for texts and auditoriums, SetBunchLocks for locks, and FillExamsData for the
 * written exams. Opening the exams dialog asks the presenter to refill the exams and then queries
 * the place limit for each exam. Confirmed changes come back as one event per changed exam. A lock
 * turns the dialog read-only and drops its result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    /// <summary>
    /// Карточка группы аудиторий устного экзамена в списке групп ППЭ: название, вместимость,
    /// устные аудитории с их рабочими местами, назначения на письменные экзамены, блокировки.
    /// Кнопки «Изменить»/«Удалить»; «Экзамены» раскрывает список письменных экзаменов ППЭ,
    /// где для каждого задается число мест группы (не больше, чем допускает презентер).
    /// </summary>
    public class AuditoriumGroupControl : XtraUserControl, IAuditoriumGroupView
    {
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 18, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly Label _volume = new Label { Dock = DockStyle.Top, Height = 16 };
        private readonly Label _appointments = new Label { Dock = DockStyle.Bottom, Height = 16, AutoEllipsis = true };
        private readonly FlowLayoutPanel _voiceAuditoriums = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 26, FlowDirection = FlowDirection.LeftToRight };
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly SimpleButton _edit = new SimpleButton { Text = "Изменить", Width = 70 };
        private readonly SimpleButton _delete = new SimpleButton { Text = "Удалить", Width = 70 };
        private readonly SimpleButton _exams = new SimpleButton { Text = "Экзамены", Width = 70 };
        /// <summary>
        /// Never null: it starts empty and FillExamsData turns null into an empty array, so
        /// OpenExams can test Length safely.
        /// </summary>
        private VoiceAndStandardAuditoriumExamsItem[] _examItems = new VoiceAndStandardAuditoriumExamsItem[0];
        /// <summary>
        /// Set only by SetBunchLocks; it disables the count editors and makes OpenExams ignore an
        /// OK.
        /// </summary>
        private bool _locked;

        public event EventHandler OnOpenEditor;
        public event EventHandler<PlacesReserveChangedEventArgs> OnPlacesReserveChanged;
        public event EventHandler<QueryMaxPlacesEventArgs> OnQueryMaxPlacesCount;
        public event EventHandler OnDeleteBunch;
        public event EventHandler OnEditBunch;

        /// <summary>
        /// The controls are added fill-first and title-last. Because the last added control docks
        /// first, the title sits on top with the volume under it, and the buttons sit at the bottom
        /// with the appointments line above them. The auditorium list fills the space that remains.
        /// </summary>
        public AuditoriumGroupControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
            _buttons.Controls.AddRange(new Control[] { _edit, _delete, _exams });
            Controls.Add(_voiceAuditoriums);
            Controls.Add(_appointments);
            Controls.Add(_buttons);
            Controls.Add(_volume);
            Controls.Add(_title);
            _edit.Click += (s, e) => Raise(OnEditBunch);
            _delete.Click += (s, e) => Raise(OnDeleteBunch);
            _exams.Click += (s, e) => OpenExams();
            // A double-click on the card itself opens the same exams dialog.
            DoubleClick += (s, e) => OpenExams();
        }

        /// <summary>
        /// Показывать ли устные аудитории группы (у отдельной аудитории их нет)
        /// </summary>
        protected virtual bool ShowVoiceAuditoriums
        {
            get { return true; }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Презентер заполняет список экзаменов (FillExamsData), затем он показывается для правки
        /// </summary>
        private void OpenExams()
        {
            // Raised first so the presenter can call FillExamsData before _examItems is read. With
            // no subscriber, the items from the last fill are shown.
            Raise(OnOpenEditor);
            if (_examItems.Length == 0)
            {
                XtraMessageBox.Show(this, "В ППЭ нет письменных экзаменов", "Экзамены группы", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (var form = new Form { Text = "Места группы на экзаменах", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
                var edits = new Dictionary<VoiceAndStandardAuditoriumExamsItem, NumericUpDown>();
                foreach (var item in _examItems)
                {
                    var max = QueryMaxPlaces(item.ExamGlobalId);
                    // The maximum is never below the current count, so Value stays inside the
                    // range. For example, a limit of 5 with 8 places applied allows up to 8, and a
                    // limit of 12 allows up to 12.
                    var count = new NumericUpDown { Minimum = 0, Maximum = Math.Max(max, item.AppliedAuditoriumsPlacesCount), Value = item.AppliedAuditoriumsPlacesCount, Width = 70, Enabled = !_locked };
                    edits.Add(item, count);
                    table.Controls.Add(new Label { Text = item.SubjectCodeName, AutoSize = true, Anchor = AnchorStyles.Left });
                    table.Controls.Add(count);
                }
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(table);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                // For example, 3 exams give a height of 30*3+40 = 130, and 13 or more exams are
                // capped at 400.
                form.ClientSize = new Size(320, Math.Min(400, 30 * _examItems.Length + 40));
                // Closing the dialog without OK, or with a lock set, leaves every item and the
                // presenter unchanged.
                if (form.ShowDialog(this) != DialogResult.OK || _locked)
                {
                    return;
                }
                foreach (var pair in edits)
                {
                    var placeCount = (int)pair.Value.Value;
                    // Only changed counts are applied. With no subscriber, the item itself is not
                    // updated either.
                    if (placeCount != pair.Key.AppliedAuditoriumsPlacesCount && OnPlacesReserveChanged != null)
                    {
                        pair.Key.AppliedAuditoriumsPlacesCount = placeCount;
                        // The chosen flag follows the count, so any places above zero mark the
                        // exam chosen and zero clears it.
                        pair.Key.Choose = placeCount > 0;
                        OnPlacesReserveChanged(this, new PlacesReserveChangedEventArgs(pair.Key.ExamGlobalId, placeCount));
                    }
                }
            }
        }

        /// <summary>
        /// Without a subscriber, the limit is whatever the args hold when they are constructed.
        /// </summary>
        private int QueryMaxPlaces(int examGlobalId)
        {
            var args = new QueryMaxPlacesEventArgs(examGlobalId);
            if (OnQueryMaxPlacesCount != null)
            {
                OnQueryMaxPlacesCount(this, args);
            }
            return args.MaxPlacesCount;
        }

        #region IAuditoriumGroupView

        public void FillExamsData(VoiceAndStandardAuditoriumExamsItem[] examItems)
        {
            _examItems = examItems ?? new VoiceAndStandardAuditoriumExamsItem[0];
        }

        public void SetupAppointmentsText(string text)
        {
            _appointments.Text = text;
            // The tooltip carries the full text, because the label cuts long text with an
            // ellipsis.
            _toolTip.SetToolTip(_appointments, text);
        }

        /// <summary>
        /// Группа с блокировками не меняется: кнопки закрыты, причины — в подсказке
        /// </summary>
        public void SetBunchLocks(string messages)
        {
            // A null or empty message unlocks the card. The exams button stays enabled, so a
            // locked group can still be viewed.
            _locked = !string.IsNullOrEmpty(messages);
            _edit.Enabled = _delete.Enabled = !_locked;
            _toolTip.SetToolTip(_title, messages ?? string.Empty);
            // The card's own ForeColor restores the normal title colour when the lock is lifted.
            _title.ForeColor = _locked ? Color.DarkRed : ForeColor;
        }

        public void RefreshData(IAuditoriumGroupControl model)
        {
            _title.Text = model.GroupName;
            _volume.Text = string.Format("Мест: {0}; устные: {1}", model.AuditroiumGroupVolume, model.VoiceAuditoriumsLabel);
            _voiceAuditoriums.Controls.Clear();
            // Only this entity type carries oral auditoriums, and other models leave the list
            // empty.
            var group = model as AuditoriumGroupControlEntity;
            _voiceAuditoriums.Visible = ShowVoiceAuditoriums;
            if (ShowVoiceAuditoriums && group != null && group.VoiceAuditoriums != null)
            {
                foreach (var auditorium in group.VoiceAuditoriums)
                {
                    _voiceAuditoriums.Controls.Add(new VoiceAuditoriumControl(auditorium));
                }
            }
        }

        /// <summary>
        /// Updates the existing auditorium controls in place, without rebuilding them from a model.
        /// </summary>
        public void RefreshData()
        {
            foreach (var control in _voiceAuditoriums.Controls.OfType<VoiceAuditoriumControl>())
            {
                control.RefreshData();
            }
        }

        #endregion
    }

    /// <summary>
    /// Отдельная аудитория (без группы): то же, что карточка группы, но без устных аудиторий.
    /// </summary>
    public class AuditoriumSingletonControl : AuditoriumGroupControl
    {
        /// <summary>
        /// A single auditorium has no oral auditoriums, so RefreshData hides the list and adds
        /// nothing to it.
        /// </summary>
        protected override bool ShowVoiceAuditoriums
        {
            get { return false; }
        }
    }
}
