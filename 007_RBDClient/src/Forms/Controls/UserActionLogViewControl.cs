/*
 * View for the user-action log. Three buttons raise OnLoadFromDb, OnOpenFile and OnDecryptFile,
 * and whoever handles them fills the list through AddRow and Clear. Opening and decrypting first
 * collect file paths through dialogs and store them, so a handler reads FileName and SaveFileName
 * once the event fires. Selecting a row shows its full text in a read-only box under the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Журнал действий пользователей: список записей (значок — прочитана ли запись) и полный текст
    /// выбранной записи; загрузка из БД или из файла журнала, расшифровка файла в текстовый файл.
    /// </summary>
    public class UserActionLogViewControl : UserControlBase, IUserActionLogView
    {
        private const string LogFilter = "Файлы журнала (*.log)|*.log|Все файлы (*.*)|*.*";

        private readonly ListView lvEntries;
        private readonly MemoEdit meText;
        /// <summary>
        /// Set only when an open dialog is confirmed. It keeps its last value when a dialog is
        /// cancelled.
        /// </summary>
        private string _fileName;
        private string _saveFileName;

        public UserActionLogViewControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 33 };
            buttons.Controls.Add(CreateButton("Загрузить из БД", (s, e) => Raise(OnLoadFromDb)));
            buttons.Controls.Add(CreateButton("Открыть файл...", (s, e) => OpenFile()));
            buttons.Controls.Add(CreateButton("Расшифровать файл...", (s, e) => DecryptFile()));

            // Image index 0 is a green dot and index 1 a red dot; the imageIndex passed to AddRow
            // picks between them.
            var images = new ImageList();
            images.Images.Add(CreateMark(Color.SeaGreen));
            images.Images.Add(CreateMark(Color.Firebrick));

            lvEntries = new ListView
            {
                Dock = DockStyle.Fill,
                View = System.Windows.Forms.View.Details,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = false,
                SmallImageList = images
            };
            lvEntries.Columns.Add("Запись", 600);
            lvEntries.SelectedIndexChanged += (s, e) => ShowSelected();

            meText = new MemoEdit { Dock = DockStyle.Bottom, Height = 150 };
            meText.Properties.ReadOnly = true;

            // WinForms docks the last-added control first, so the button bar takes the top, the
            // memo takes the bottom, and the list fills the rest.
            Controls.Add(lvEntries);
            Controls.Add(meText);
            Controls.Add(buttons);
        }

        private static SimpleButton CreateButton(string text, EventHandler click)
        {
            var button = new SimpleButton { Text = text, Size = new Size(150, 25) };
            button.Click += click;
            return button;
        }

        private static Image CreateMark(Color color)
        {
            // Draws a 10-pixel circle centred in a 16 by 16 icon.
            var bitmap = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
            {
                g.FillEllipse(brush, 3, 3, 10, 10);
            }
            return bitmap;
        }

        /// <summary>
        /// The event is read at click time, so handlers subscribed after construction are seen.
        /// With no subscriber, nothing happens.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void OpenFile()
        {
            using (var dialog = new OpenFileDialog { Filter = LogFilter, Title = "Файл журнала" })
            {
                // Cancelling leaves _fileName unchanged and raises no event.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                _fileName = dialog.FileName;
            }
            Raise(OnOpenFile);
        }

        /// <summary>
        /// OnDecryptFile fires only after both dialogs are confirmed. The suggested output name is
        /// the log's name with .txt, so actions.log gives actions.txt. Cancelling the save dialog
        /// still leaves _fileName set to the chosen log.
        /// </summary>
        private void DecryptFile()
        {
            using (var open = new OpenFileDialog { Filter = LogFilter, Title = "Файл журнала" })
            {
                if (open.ShowDialog(this) != DialogResult.OK) return;
                _fileName = open.FileName;
            }
            using (var save = new SaveFileDialog { Filter = "Текстовые файлы (*.txt)|*.txt", Title = "Сохранить журнал", FileName = System.IO.Path.GetFileNameWithoutExtension(_fileName) + ".txt" })
            {
                if (save.ShowDialog(this) != DialogResult.OK) return;
                _saveFileName = save.FileName;
            }
            Raise(OnDecryptFile);
        }

        private void ShowSelected()
        {
            var item = lvEntries.SelectedItems.Count > 0 ? lvEntries.SelectedItems[0] : null;
            var message = item == null ? null : item.Tag as LogMessage;
            // A LogMessage tag shows its Text, any other tag shows its string form, and with no
            // selection the box is emptied.
            meText.Text = message != null ? message.Text : item != null ? Convert.ToString(item.Tag) : string.Empty;
        }

        public event EventHandler OnLoadFromDb;
        public event EventHandler OnOpenFile;
        public event EventHandler OnDecryptFile;

        public void AddRow(object value, int imageIndex)
        {
            // The tag keeps the original value, so ShowSelected can show a LogMessage's full text
            // while the row shows its string form.
            lvEntries.Items.Add(new ListViewItem(Convert.ToString(value), imageIndex) { Tag = value });
        }

        public string FileName
        {
            get { return _fileName; }
        }

        public string SaveFileName
        {
            get { return _saveFileName; }
        }

        /// <summary>
        /// Clears only the rows and the text; FileName and SaveFileName keep their values.
        /// </summary>
        public void Clear()
        {
            lvEntries.Items.Clear();
            meText.Text = string.Empty;
        }
    }
}
