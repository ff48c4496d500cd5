using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.Forms.Import.MVP;
using RBD.Common.EventArgs;
using TORNETOR.Client.Common;

namespace RBD.Client.Forms.Import
{
    /// <summary>
    /// Список резервных копий данных (IRestoreData): отмеченные копии удаляются, из выбранной
    /// строки данные восстанавливаются; оба действия подтверждает пользователь.
    /// </summary>
    public class RestoreDataControl : XtraUserControl, IRestoreData
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view;

        public event EventHandler<CustomEventArgs<int[]>> DeleteItem = delegate { };
        public event EventHandler<CustomEventArgs<int>> RestoreFromItem = delegate { };

        public RestoreDataControl()
        {
            _view = new GridView(_grid);
            _grid.MainView = _view;
            _view.OptionsBehavior.Editable = false;
            _view.Columns.AddVisible("Choose", "Выбрать");
            _view.Columns.AddVisible("BackupDate", "Дата копии");
            _view.Columns.AddVisible("FileNames", "Файл");
            new ChooseGridController(_view);

            var delete = new SimpleButton { Text = "Удалить отмеченные", AutoSize = true };
            var restore = new SimpleButton { Text = "Восстановить", AutoSize = true };
            delete.Click += Delete_Click;
            restore.Click += Restore_Click;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, Padding = new Padding(2) };
            buttons.Controls.AddRange(new Control[] { restore, delete });
            Controls.Add(_grid);
            Controls.Add(buttons);
        }

        public RbdBinding<RestoreDataEntity> BackUpItems
        {
            set { _grid.DataSource = value; }
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            var items = _view.GridGetCheck<RestoreDataEntity>();
            if (items.Count == 0)
            {
                XtraMessageBox.Show(this, "Не выбрано ни одной копии");
                return;
            }
            if (XtraMessageBox.Show(this, "Удалить отмеченные резервные копии?", "Подтверждение удаления",
                                    MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                DeleteItem(this, new CustomEventArgs<int[]>(items.Select(x => x.ID).ToArray()));
            }
        }

        private void Restore_Click(object sender, EventArgs e)
        {
            var item = _view.GetFocusedRow() as RestoreDataEntity;
            if (item == null)
            {
                XtraMessageBox.Show(this, "Выберите резервную копию");
                return;
            }
            if (XtraMessageBox.Show(this, string.Format("Текущие данные будут заменены данными копии от {0}. Продолжить?", item.BackupDate),
                                    "Восстановление данных", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                RestoreFromItem(this, new CustomEventArgs<int>(item.ID));
            }
        }
    }
}
