/*
 * Shows a caption and text in a multi-line box. In edit mode the dialog returns Yes from Save and
 * Cancel from Cancel, so callers must test for Yes, not OK, before using TextValue.
 */
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Просмотр и правка текста (комментарий к участнику). Только для чтения окно закрывается
    /// кнопкой «Закрыть»; иначе «Сохранить» закрывает его с ответом Yes.
    /// </summary>
    public class TextEditDialog : RbdForm
    {
        private readonly TextBox _text;

        public TextEditDialog(string caption, string text, bool readOnly)
        {
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(480, 300);

            // Null text shows as empty.
            _text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, Text = text ?? string.Empty, ReadOnly = readOnly };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = readOnly ? "Закрыть" : "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(cancel);
            // In read-only mode no Save button exists, so the dialog can only end with Cancel.
            if (!readOnly)
            {
                var save = new Button { Text = "Сохранить", AutoSize = true, DialogResult = DialogResult.Yes };
                buttons.Controls.Add(save);
            }
            Controls.Add(_text);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        public string TextValue
        {
            // Returns the box's current text untrimmed, whichever button closed the dialog.
            get { return _text.Text; }
        }
    }
}
