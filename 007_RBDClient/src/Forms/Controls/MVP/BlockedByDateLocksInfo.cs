/*
 * Builds and shows, in code, a modal window for the blocks of a participant entered after the
 * deadline. It shows a message, a list of blocked exams and editable fields for the letter number
 * and comment. The constructor stores the inputs; each Show call builds a fresh form, waits for it
 * to close and returns the dialog result together with the edited texts. What happens on Yes is up
 * to the caller.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Ответ окна блокировок по сроку: «Сохранить» (Yes) или закрытие, номер письма и комментарий.
    /// </summary>
    public class BlockedByDateLocksInfoResult
    {
        /// <summary>
        /// Yes comes from Save or Enter; Close, Esc and the window's close box give Cancel.
        /// </summary>
        public DialogResult Result { get; set; }
        /// <summary>
        /// Filled whatever the result, so callers check Result before using the texts.
        /// </summary>
        public string Letter { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Блокировки участника, внесённого после срока: список блокировок, экзамены, регистрации на
    /// которые заблокированы, и реквизиты письма-основания с комментарием, которые можно изменить.
    /// </summary>
    public class BlockedByDateLocksInfo
    {
        private readonly string _message;
        private readonly string _letter;
        private readonly string _comment;
        private readonly string[] _exams;

        public BlockedByDateLocksInfo(string message, string letter, string comment, IEnumerable<string> exams)
        {
            _message = message;
            _letter = letter;
            _comment = comment;
            // A null list becomes empty; ToArray reads the sequence once, when the object is
            // created.
            _exams = (exams ?? new string[0]).ToArray();
        }

        public BlockedByDateLocksInfoResult Show(IWin32Window owner)
        {
            using (var form = new Form())
            {
                form.Text = "Блокировки";
                // With no owner, the window centers on the screen instead of on its parent.
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                // The chained assignment sets all three to false.
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.ClientSize = new Size(520, 380);

                var info = new Label { Text = _message, Dock = DockStyle.Top, Height = 80, Padding = new Padding(8) };
                var exams = new ListBox { Dock = DockStyle.Top, Height = 110 };
                // Cast to object because Items.AddRange takes an object array.
                exams.Items.AddRange(_exams.Cast<object>().ToArray());
                var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
                // The first column is a fixed 110 pixels for the captions; the second takes the
                // remaining width.
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                // A null letter or comment is shown as an empty box.
                var letter = new TextBox { Text = _letter ?? string.Empty, Dock = DockStyle.Fill };
                var comment = new TextBox { Text = _comment ?? string.Empty, Dock = DockStyle.Fill, Multiline = true, Height = 60 };
                table.Controls.Add(new Label { Text = "Номер письма", AutoSize = true }, 0, 0);
                table.Controls.Add(letter, 1, 0);
                table.Controls.Add(new Label { Text = "Комментарий", AutoSize = true }, 0, 1);
                table.Controls.Add(comment, 1, 1);

                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
                var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
                var save = new Button { Text = "Сохранить", AutoSize = true, DialogResult = DialogResult.Yes };
                // With right-to-left flow, Close, added first, sits at the right edge and Save to
                // its left.
                buttons.Controls.AddRange(new Control[] { close, save });

                // WinForms docks the last-added control first: buttons take the bottom, info the
                // top, the exam list goes under info and the table fills the rest. Changing the
                // order of these Add calls changes the layout.
                form.Controls.Add(table);
                form.Controls.Add(exams);
                form.Controls.Add(info);
                form.Controls.Add(buttons);
                // Enter clicks Save and Esc clicks Close.
                form.AcceptButton = save;
                form.CancelButton = close;

                // ShowDialog blocks until the window closes; with an owner it stays over that
                // window.
                var result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                // The texts are read after the dialog closes but before the using disposes the
                // form.
                return new BlockedByDateLocksInfoResult { Result = result, Letter = letter.Text, Comment = comment.Text };
            }
        }
    }
}
