/*
 * Lists backup entities in a checkable ListView, newest first, and keeps each entity's Choose flag
 * in step with its checkbox. The dialog does no backup work itself. Its three action buttons only
 * raise Backup, Restore and DeleteBackups. A handler can then act on CheckedBackups and assign
 * Backups again to refresh the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Backups of the local database (ILocalBackup): the backup files with their dates, ticked to
    /// restore one or delete several; "Создать резервную копию", "Восстановить" and "Удалить"
    /// raise Backup, Restore and DeleteBackups.
    /// </summary>
    public class LocalBackupDialog : RbdForm, ILocalBackup
    {
        private readonly ListView _list;
        /// <summary>
        /// Holds the list in the order it was given. Only the ListView shows it sorted.
        /// </summary>
        private List<LocalBackupEntity> _backups = new List<LocalBackupEntity>();

        public event EventHandler Backup = delegate { };
        public event EventHandler Restore = delegate { };
        public event EventHandler DeleteBackups = delegate { };

        public LocalBackupDialog()
        {
            Text = "Резервные копии локальной БД";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 340);
            MinimizeBox = false;
            ShowInTaskbar = false;

            _list = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
            _list.Columns.Add("Файл", 300);
            _list.Columns.Add("Дата создания", 180);
            // Tag holds the entity itself, so a tick writes straight into the object that
            // CheckedBackups filters.
            _list.ItemChecked += (s, e) => ((LocalBackupEntity)e.Item.Tag).Choose = e.Item.Checked;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            var delete = new Button { Text = "Удалить", AutoSize = true };
            var restore = new Button { Text = "Восстановить", AutoSize = true };
            var backup = new Button { Text = "Создать резервную копию", AutoSize = true };
            backup.Click += (s, e) => Backup(this, EventArgs.Empty);
            restore.Click += (s, e) => Restore(this, EventArgs.Empty);
            delete.Click += (s, e) => DeleteBackups(this, EventArgs.Empty);
            buttons.Controls.AddRange(new Control[] { close, delete, restore, backup });

            Controls.Add(_list);
            Controls.Add(buttons);
            CancelButton = close;
        }

        public List<LocalBackupEntity> Backups
        {
            get { return _backups; }
            set
            {
                // Null becomes an empty list. BeginUpdate and EndUpdate stop repainting while the
                // items are cleared and re-added.
                _backups = value ?? new List<LocalBackupEntity>();
                _list.BeginUpdate();
                _list.Items.Clear();
                // Sorting by date, newest first, affects only the display order.
                foreach (var backup in _backups.OrderByDescending(x => x.BackupDate))
                {
                    // The date is shown as day.month.year with 24-hour time and seconds. The
                    // checkbox starts from the entity's current Choose value.
                    var item = new ListViewItem(new[] { backup.FileName, backup.BackupDate.ToString("dd.MM.yyyy HH:mm:ss") }) { Tag = backup, Checked = backup.Choose };
                    _list.Items.Add(item);
                }
                _list.EndUpdate();
            }
        }

        public List<LocalBackupEntity> CheckedBackups
        {
            // Returns the backups flagged Choose, whether the flag came with the assigned list or
            // was set by a tick.
            get { return _backups.Where(x => x.Choose).ToList(); }
        }
    }
}
