using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Field that picks values from a dictionary dialog: it shows the names of the chosen values
    /// (or UndefinedText); its button raises OnClick (where the owner sets Presenter, or cancels),
    /// then shows Presenter's dialog; the values chosen there become Selections and OnSelect is
    /// raised.
    /// </summary>
    public class DictionarySelector : UserControl
    {
        private readonly TextBox _textBox;
        private readonly Button _button;
        private List<object> _selections = new List<object>();
        private string _undefinedText;

        /// <summary>
        /// Before the dialog opens; the handler may set Presenter or cancel.
        /// </summary>
        public event EventHandler<CancelHandler> OnClick = delegate { };

        /// <summary>
        /// Values were chosen in the dialog.
        /// </summary>
        public event EventHandler OnSelect = delegate { };

        public DictionarySelector()
        {
            _textBox = new TextBox { ReadOnly = true, Dock = DockStyle.Fill, BackColor = SystemColors.Window };
            _button = new Button { Text = "...", Dock = DockStyle.Right, Width = 24 };
            _button.Click += (s, e) => Choose();
            _textBox.DoubleClick += (s, e) => Choose();
            Controls.Add(_textBox);
            Controls.Add(_button);
            Size = new Size(200, 21);
        }

        /// <summary>
        /// The dictionary dialog's presenter
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionaryPresenter Presenter { get; set; }

        /// <summary>
        /// Caption of the dictionary dialog
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// More than one value may be chosen
        /// </summary>
        public bool AllowMultiselect { get; set; }

        /// <summary>
        /// The user chose values since this was last reset
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>
        /// Text shown while nothing is chosen
        /// </summary>
        public string UndefinedText
        {
            get { return _undefinedText; }
            set
            {
                _undefinedText = value;
                if (_selections.Count == 0) _textBox.Text = value;
            }
        }

        /// <summary>
        /// The chosen values (the dictionary's ids)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<object> Selections
        {
            get { return _selections; }
            set { SetValues(value); }
        }

        /// <summary>
        /// The first chosen value, or null
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SingleSelection
        {
            get { return _selections.FirstOrDefault(); }
            set { SetValues(value == null ? null : new List<object> { value }); }
        }

        /// <summary>
        /// The text can't be typed, as a ButtonEdit's ReadOnly: the button still chooses (IsEnable = false stops it)
        /// </summary>
        public bool ReadOnly { get; set; }

        public bool IsEnable
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        public override string Text
        {
            // Mono's Control constructor reads Text before the text box exists.
            get { return _textBox?.Text ?? string.Empty; }
            set { _textBox.Text = value; }
        }

        /// <summary>
        /// Shows a value chosen elsewhere: null clears; an entity with ID and Name shows its Name
        /// and keeps its ID; a list keeps its items; the dialog's presenter names the ids.
        /// </summary>
        public void SetSelectedValue<T>(T? value) where T : struct
        {
            SetValues(value.HasValue ? new List<object> { value.Value } : null);
        }

        public void SetSelectedValue<T>(T value) where T : class
        {
            if (value == null)
            {
                SetValues(null);
                return;
            }
            var type = value.GetType();
            var id = type.GetProperty("ID");
            var name = type.GetProperty("Name");
            if (id != null && name != null)
            {
                _selections = new List<object> { id.GetValue(value, null) };
                _textBox.Text = Convert.ToString(name.GetValue(value, null));
                return;
            }
            var items = value as IEnumerable;
            if (items != null && !(value is string))
            {
                SetValues(items.Cast<object>().ToList());
                return;
            }
            SetValues(new List<object> { value });
        }

        private void SetValues(List<object> values)
        {
            _selections = values ?? new List<object>();
            if (_selections.Count == 0)
            {
                _textBox.Text = _undefinedText;
                return;
            }
            if (Presenter != null)
            {
                Presenter.Selections = _selections.ToList();
                Presenter.UndefinedText = _undefinedText;
                Presenter.SetDisplayText();
                _textBox.Text = Presenter.SelectedName;
            }
            else
            {
                _textBox.Text = string.Join("; ", _selections.Select(Convert.ToString).ToArray());
            }
        }

        private void Choose()
        {
            if (!Enabled) return;
            var args = new CancelHandler();
            OnClick(this, args);
            if (args.Cancel || Presenter == null) return;

            Presenter.AllowMultiselect = AllowMultiselect;
            if (Title != null) Presenter.FormTitle = Title;
            Presenter.UndefinedText = _undefinedText;
            Presenter.Selections = _selections.ToList();
            if (Presenter.ShowDialog(FindForm()) != DialogResult.OK) return;

            _selections = Presenter.Selections == null ? new List<object>() : Presenter.Selections.ToList();
            _textBox.Text = _selections.Count == 0 ? _undefinedText : Presenter.SelectedName;
            IsChanged = true;
            OnSelect(this, EventArgs.Empty);
        }
    }
}
