/*
 * Dialog with a header, a scrollable list of lines and either OK/Cancel or a single OK. The caller
 * reads the answer from the DialogResult set by the button pressed. The three-argument constructor
 * gives the question form with both buttons.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Сообщение с длинным списком строк: заголовок-вопрос, прокручиваемый список и кнопки
    /// «ОК»/«Отмена» (как вопрос) или одна «ОК» (только сообщение).
    /// </summary>
    public class ScrollListMessage : Form
    {
        public ScrollListMessage(string header, IEnumerable<string> lines, string caption)
            : this(header, lines, caption, false)
        {
        }

        /// <param name="onlyMessage">Только сообщение: одна кнопка «ОК»</param>
        public ScrollListMessage(string header, IEnumerable<string> lines, string caption, bool onlyMessage)
        {
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(560, 380);

            var headerLabel = new Label { Text = header, Dock = DockStyle.Top, Height = 48, Padding = new Padding(8) };
            // IntegralHeight false lets the list fill its docked area exactly. The horizontal
            // scrollbar keeps long lines readable.
            var list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };
            // Null lines give an empty list. Cast<object> is needed because Items.AddRange takes
            // an object array.
            list.Items.AddRange((lines ?? Enumerable.Empty<string>()).Cast<object>().ToArray());
            // Right-to-left flow places the first button added (Cancel) rightmost, with OK to its
            // left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var ok = new Button { Text = "ОК", AutoSize = true, DialogResult = DialogResult.OK };
            if (!onlyMessage)
            {
                var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
                buttons.Controls.Add(cancel);
                CancelButton = cancel;
            }
            buttons.Controls.Add(ok);
            // The fill list is added first, so the header (top) and the buttons (bottom) are
            // docked before it takes the rest of the space.
            Controls.Add(list);
            Controls.Add(headerLabel);
            Controls.Add(buttons);
            AcceptButton = ok;
            // With only OK shown, Esc also presses OK, so the dialog returns OK either way.
            if (onlyMessage) CancelButton = ok;
        }
    }
}
