/*
 * Asks a yes/no question in a form built on each call, with an "apply to all" check box. The
 * answer and the check box state are stored on the instance. A caller running a batch can test
 * Default and reuse DialogResult instead of asking again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RBD.Client.MVP
{
    /// <summary>
    /// Вопрос «Да/Нет» в пакетной операции с отметкой «Применить ко всем»: Default сообщает,
    /// что ответ нужно запомнить и больше не спрашивать.
    /// </summary>
    public class YesNoDefault
    {
        /// <summary>
        /// Пользователь отметил «Применить ко всем»
        /// </summary>
        public bool Default { get; private set; }

        /// <summary>
        /// Последний ответ; с отметкой Default он действует для всех следующих вопросов
        /// </summary>
        public DialogResult DialogResult { get; private set; }

        public DialogResult Show(string caption, string message, IWin32Window owner)
        {
            // The form is built anew and disposed after each question. Only Default and
            // DialogResult survive the call.
            using (var form = new Form())
            {
                form.Text = caption;
                // Centred on the owner when one is given, otherwise on the screen.
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.ClientSize = new Size(460, 170);

                var text = new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(8) };
                var remember = new CheckBox { Text = "Применить ко всем", AutoSize = true, Dock = DockStyle.Bottom, Padding = new Padding(8, 0, 0, 0) };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
                var no = new Button { Text = "Нет", AutoSize = true, DialogResult = DialogResult.No };
                var yes = new Button { Text = "Да", AutoSize = true, DialogResult = DialogResult.Yes };
                buttons.Controls.AddRange(new Control[] { no, yes });
                form.Controls.Add(text);
                form.Controls.Add(remember);
                form.Controls.Add(buttons);
                // Enter answers Yes and Esc answers No.
                form.AcceptButton = yes;
                form.CancelButton = no;

                var result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                // Any other close, such as the title-bar close button (Cancel), is reported as No.
                if (result != DialogResult.Yes) result = DialogResult.No;
                // Set on every call, so an unticked box on a later question clears a Default set
                // earlier.
                Default = remember.Checked;
                DialogResult = result;
                return result;
            }
        }
    }
}
