/*
 * Defines a result object and a modal window, built in code on every Show call, that explains a
 * deadline block and collects a letter number and a comment. Show returns the pressed button
 * together with the trimmed texts, and the caller decides from DialogResult whether to save.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RBD.Client.MVP
{
    /// <summary>
    /// Ответ окна сохранения изменений, заблокированных по сроку: «Сохранить» (Yes) или отказ,
    /// номер письма-основания и комментарий.
    /// </summary>
    public class LetterCommentDialogResult
    {
        public LetterCommentDialogResult()
        {
            // Stays None until the window has been shown, because Show always sets the real
            // result.
            DialogResult = DialogResult.None;
            LetterText = string.Empty;
            CommentText = string.Empty;
        }

        public DialogResult DialogResult { get; set; }

        /// <summary>Номер письма (документа-основания)</summary>
        public string LetterText { get; set; }

        /// <summary>Комментарий</summary>
        public string CommentText { get; set; }
    }

    /// <summary>
    /// Сохранение изменений, заблокированных по сроку внесения сведений: окно объясняет
    /// блокировку и принимает номер письма-основания и комментарий, которые сохраняются с
    /// блокировкой.
    /// </summary>
    public class BlockedByDateSaveDialog
    {
        private readonly string _info;
        private readonly string _letter;
        private readonly string _comment;

        public BlockedByDateSaveDialog(string info, string letter = "", string comment = "")
        {
            _info = info;
            _letter = letter;
            _comment = comment;
        }

        public LetterCommentDialogResult Show(IWin32Window owner)
        {
            using (var form = new Form())
            {
                form.Text = "Сохранение изменений";
                // With no owner the window is centred on the screen and shown with the
                // parameterless ShowDialog below.
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.ClientSize = new Size(480, 260);

                var info = new Label { Text = _info, Dock = DockStyle.Top, Height = 90, Padding = new Padding(8) };
                var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
                // The label column is a fixed 110 pixels wide, and the text boxes take the rest of
                // the width.
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                // A null letter or comment passed to the constructor shows as an empty box.
                var letter = new TextBox { Text = _letter ?? string.Empty, Dock = DockStyle.Fill };
                var comment = new TextBox { Text = _comment ?? string.Empty, Dock = DockStyle.Fill, Multiline = true, Height = 60 };
                table.Controls.Add(new Label { Text = "Номер письма", AutoSize = true }, 0, 0);
                table.Controls.Add(letter, 1, 0);
                table.Controls.Add(new Label { Text = "Комментарий", AutoSize = true }, 0, 1);
                table.Controls.Add(comment, 1, 1);

                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
                var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
                var save = new Button { Text = "Сохранить", AutoSize = true, DialogResult = DialogResult.Yes };
                // The right-to-left flow puts "Отмена", which is added first, at the right edge
                // and "Сохранить" to its left.
                buttons.Controls.AddRange(new Control[] { cancel, save });

                form.Controls.Add(table);
                form.Controls.Add(info);
                // Docking order: buttons, added last, takes the bottom, info takes the top, and
                // table, added first, fills the space between them.
                form.Controls.Add(buttons);
                // Enter presses "Сохранить" and Esc presses "Отмена"; closing the window with its
                // title-bar button also gives Cancel.
                form.AcceptButton = save;
                form.CancelButton = cancel;

                var result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                // The result is built whatever button was pressed, with both texts trimmed, so "
                // 12-45 " becomes "12-45"; the texts are read before the using block disposes the
                // form.
                return new LetterCommentDialogResult
                    {
                        DialogResult = result,
                        LetterText = letter.Text.Trim(),
                        CommentText = comment.Text.Trim()
                    };
            }
        }
    }
}
