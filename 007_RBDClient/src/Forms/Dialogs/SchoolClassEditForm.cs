/*
 * Card for one school class. Its presenter fills the profile and parallel lists, sorted by SortBy
 * and then by name, when the form loads. The form remembers the requested profile and parallel
 * IDs, so IDs assigned before the lists arrive are still selected once Bind runs. OK runs Accept,
 * which checks the code, profile and parallel. It then raises OnValidate and closes with OK only
 * if the handler sets IsValid. SwitchToMode locks the editors for View mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Dialogs.Export;
using RBD.Client.Forms.FormCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.YOControls.MVP
{
    /// <summary>
    /// Карточка класса ОО: код, профиль, параллель, описание, признак активности
    /// </summary>
    public interface ISchoolClassEditForm : IView, IControlMode
    {
        /// <summary>Заполнить список профилей (ID — идентификатор профиля)</summary>
        void BindProfiles(IEnumerable<INameEntity<int>> profiles);

        /// <summary>Заполнить список параллелей (ID — идентификатор параллели)</summary>
        void BindParallels(IEnumerable<INameEntity<int>> parallels);
    }

    /// <summary>
    /// Карточка класса ОО (ISchoolClassEditForm). «OK» закрывает карточку, когда код, профиль и
    /// параллель заданы и обработчик OnValidate (уникальность кода в списке классов) её принял.
    /// </summary>
    public class SchoolClassEditForm : RbdForm, ISchoolClassEditForm
    {
        /// <summary>
        /// The class code is limited to 10 characters typed.
        /// </summary>
        private readonly TextBox _code = new TextBox { Dock = DockStyle.Fill, MaxLength = 10 };
        private readonly ComboBox _profiles = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
        private readonly ComboBox _parallels = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
        private readonly TextBox _description = new TextBox { Dock = DockStyle.Fill, Multiline = true, Height = 60 };
        private readonly CheckBox _isActive = new CheckBox { Text = "Активный", AutoSize = true };
        private readonly Button _ok = new Button { Text = "OK", AutoSize = true };
        /// <summary>
        /// The last IDs assigned through ProfileId and ParallelId. Bind reselects them when a list
        /// arrives. The getters fall back to them while the combo has no selection.
        /// </summary>
        private int? _profileId;
        private int? _parallelId;
        private ControlMode _mode = ControlMode.Edit;

        /// <summary>
        /// Проверка карточки перед закрытием по «OK»; обработчик ставит IsValid
        /// </summary>
        public event EventHandler<ValidateEventArgs> OnValidate = delegate { };

        public SchoolClassEditForm()
        {
            Text = "Класс";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(CreateLabel("Код"), 0, 0);
            table.Controls.Add(_code, 1, 0);
            table.Controls.Add(CreateLabel("Профиль"), 0, 1);
            table.Controls.Add(_profiles, 1, 1);
            table.Controls.Add(CreateLabel("Параллель"), 0, 2);
            table.Controls.Add(_parallels, 1, 2);
            table.Controls.Add(CreateLabel("Описание"), 0, 3);
            table.Controls.Add(_description, 1, 3);
            table.Controls.Add(_isActive, 1, 4);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            // _ok has no DialogResult of its own, so clicking it never closes the form directly.
            // Only Accept closes it, by setting DialogResult.
            _ok.Click += (s, e) => Accept();
            buttons.Controls.AddRange(new Control[] { cancel, _ok });

            Controls.Add(table);
            Controls.Add(buttons);
            // Enter presses OK and so also runs Accept.
            AcceptButton = _ok;
            CancelButton = cancel;
        }

        private static Label CreateLabel(string text)
        {
            return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
        }

        private void Accept()
        {
            // Code is trimmed, so a code made only of spaces counts as empty.
            if (string.IsNullOrEmpty(Code))
            {
                ShowWarningMessage("Укажите код класса");
                return;
            }
            if (ProfileId == null || ParallelId == null)
            {
                ShowWarningMessage("Укажите профиль и параллель класса");
                return;
            }
            // The OnValidate handler decides whether the card is accepted. The warning text
            // assumes that a rejection means the code is a duplicate.
            var args = new ValidateEventArgs();
            OnValidate(this, args);
            if (!args.IsValid)
            {
                ShowWarningMessage(string.Format("Класс с кодом {0} уже есть в списке классов", Code));
                return;
            }
            // Setting DialogResult on a modally shown form closes it with OK.
            DialogResult = DialogResult.OK;
        }

        public Guid Id { get; set; }

        public string YearCode { get; set; }

        public string Code
        {
            get { return _code.Text.Trim(); }
            set { _code.Text = value; }
        }

        public bool CodeEnabled
        {
            set { _code.Enabled = value; }
        }

        public string Description
        {
            get { return _description.Text; }
            set { _description.Text = value; }
        }

        public bool IsActive
        {
            get { return _isActive.Checked; }
            set { _isActive.Checked = value; }
        }

        public int? ProfileId
        {
            // The combo selection wins, and the remembered ID is used only when nothing is
            // selected. Example: ProfileId = 5 before binding gives 5. Binding IDs {3, 5} then
            // selects index 1. If 5 is not in the list, the combo shows nothing but the getter
            // still returns 5.
            get { return Selected(_profiles) ?? _profileId; }
            set { _profileId = value; Select(_profiles, value); }
        }

        public string ProfileName
        {
            // Null when nothing is selected. Unlike ProfileId, there is no fallback to the
            // remembered ID.
            get { return _profiles.SelectedItem == null ? null : ((INameEntity<int>)_profiles.SelectedItem).Name; }
        }

        public int? ParallelId
        {
            get { return Selected(_parallels) ?? _parallelId; }
            set { _parallelId = value; Select(_parallels, value); }
        }

        public string ParallelName
        {
            get { return _parallels.SelectedItem == null ? null : ((INameEntity<int>)_parallels.SelectedItem).Name; }
        }

        public void BindProfiles(IEnumerable<INameEntity<int>> profiles)
        {
            Bind(_profiles, profiles, _profileId);
        }

        public void BindParallels(IEnumerable<INameEntity<int>> parallels)
        {
            Bind(_parallels, parallels, _parallelId);
        }

        private static void Bind(ComboBox list, IEnumerable<INameEntity<int>> items, int? selected)
        {
            // A null sequence becomes an empty list. ToList makes the data source a
            // List<INameEntity<int>>, which is the type Select looks for.
            list.DataSource = (items ?? new INameEntity<int>[0]).ToList();
            Select(list, selected);
        }

        private static void Select(ComboBox list, int? id)
        {
            // Before Bind has set a list, the call does nothing, and the selection is applied
            // later from the remembered ID.
            var items = list.DataSource as List<INameEntity<int>>;
            if (items == null) return;
            // A null id matches no item, so the selection is cleared (index -1).
            var item = items.FirstOrDefault(x => id.HasValue && x.ID == id.Value);
            list.SelectedIndex = item == null ? -1 : items.IndexOf(item);
        }

        private static int? Selected(ComboBox list)
        {
            var item = list.SelectedItem as INameEntity<int>;
            return item == null ? (int?)null : item.ID;
        }

        /// <summary>
        /// Every mode except View is editable. The code box is only ever disabled here and never
        /// enabled again; enabling it is left to CodeEnabled. The Cancel button stays enabled in
        /// all modes.
        /// </summary>
        public void SwitchToMode(ControlMode mode)
        {
            _mode = mode;
            var editable = mode != ControlMode.View;
            _profiles.Enabled = _parallels.Enabled = _isActive.Enabled = _ok.Enabled = editable;
            _description.ReadOnly = !editable;
            if (!editable) _code.Enabled = false;
        }

        public ControlMode CurrentMode
        {
            // The setter only stores the mode. Unlike SwitchToMode, it does not change the
            // controls.
            get { return _mode; }
            set { _mode = value; }
        }
    }

    /// <summary>
    /// Презентер карточки класса: заполняет списки профилей и параллелей (по идентификаторам,
    /// как их хранит класс ОО) при загрузке карточки.
    /// </summary>
    public class SchoolClassEditFormPresenter : Presenter<ISchoolClassEditForm, RbdForm>
    {
        /// <summary>
        /// The lists are filled on the view's Load event, so they arrive after the caller has set
        /// ProfileId and ParallelId.
        /// </summary>
        public SchoolClassEditFormPresenter(ISchoolClassEditForm view)
            : base(view)
        {
            View.Load += View_Load;
        }

        private void View_Load(object sender, EventArgs e)
        {
            // Each dictionary record becomes an ID/name pair from its PrimaryKey and NameField.
            // These are the ID and Name members the combos display and select by.
            View.BindProfiles(RbdcDictionary<RbdcClassProfiles>.FindAll()
                .OrderBy(x => x.SortBy).ThenBy(x => x.NameField)
                .Select(x => (INameEntity<int>)new NameEntity<int>(x.PrimaryKey, x.NameField)).ToList());
            View.BindParallels(RbdcDictionary<RbdcClassParallels>.FindAll()
                .OrderBy(x => x.SortBy).ThenBy(x => x.NameField)
                .Select(x => (INameEntity<int>)new NameEntity<int>(x.PrimaryKey, x.NameField)).ToList());
        }
    }
}
