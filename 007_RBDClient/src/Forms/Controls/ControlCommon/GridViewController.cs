using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common;
using RBD.Common.EventArgs;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Таблица карточки сбора: источник записей, текущая запись, переход между записями
    /// (с вопросом карточке, можно ли уйти с записи) и команды с клавиатуры и мыши:
    /// Insert — добавить, Enter и двойной щелчок — изменить, Delete — удалить.
    /// </summary>
    public class GridViewController
    {
        private Guid? _previousRowId;
        private bool _moving;

        public event EventHandler OnAdd = delegate { };
        public event EventHandler OnEdit = delegate { };
        public event EventHandler OnDelete = delegate { };

        /// <summary>
        /// Текущая запись сменилась (переход разрешен)
        /// </summary>
        public event EventHandler OnRowChanged = delegate { };

        /// <summary>
        /// Переход с записи: Result = false оставляет фокус на прежней записи.
        /// Без подписчиков переход разрешен.
        /// </summary>
        public event EventHandler<ResultEventArgs> OnFocusLost;

        public GridViewController(GridView grid)
        {
            Grid = grid;
            Grid.FocusedRowChanged += Grid_FocusedRowChanged;
            Grid.DoubleClick += (s, e) => { if (FocusedRow != null) OnEdit(this, EventArgs.Empty); };
            Grid.KeyDown += Grid_KeyDown;
        }

        public GridView Grid { get; private set; }

        /// <summary>
        /// Текущая запись; null — записей нет
        /// </summary>
        public object FocusedRow
        {
            get { return Grid.GetFocusedRow(); }
        }

        public void SetSource<T>(RbdBinding<T> source, Guid? rowId) where T : class, IGuidKey
        {
            _moving = true;
            try
            {
                Grid.GridControl.DataSource = source;
                _previousRowId = null;
                if (rowId.HasValue)
                {
                    FocusRow(rowId.Value);
                }
            }
            finally
            {
                _moving = false;
            }
            OnRowChanged(this, EventArgs.Empty);
        }

        public RbdBinding<T> GetSource<T>() where T : class, IGuidKey
        {
            return Grid.GridControl.DataSource as RbdBinding<T>;
        }

        /// <summary>
        /// Добавляет запись в источник и переходит на нее (с вопросом об уходе с текущей записи)
        /// </summary>
        public void AddRow<T>(T row) where T : IGuidKey
        {
            var source = Grid.GridControl.DataSource as System.Collections.IList;
            if (source == null)
            {
                return;
            }
            source.Add(row);
            Grid.RefreshData();
            FocusRow(row.Id);
        }

        /// <summary>
        /// Сохраненная запись: заменяет в источнике запись с тем же Id (на том же месте) или
        /// добавляется; новая несохраненная текущая запись перед этим убирается. Фокус — на записи.
        /// </summary>
        public void AddOrUpdateRow<T>(T row) where T : class, IGuidKey
        {
            var source = Grid.GridControl.DataSource as System.Collections.IList;
            if (source == null)
            {
                return;
            }
            _moving = true;
            try
            {
                var focused = FocusedRow as IGuidKey;
                if (focused != null && focused.IsNew && focused.Id != row.Id)
                {
                    source.Remove(focused);
                }
                var index = -1;
                for (var i = 0; i < source.Count; i++)
                {
                    var item = source[i] as IGuidKey;
                    if (item != null && item.Id == row.Id)
                    {
                        index = i;
                        break;
                    }
                }
                if (index >= 0)
                {
                    source[index] = row;
                }
                else
                {
                    source.Add(row);
                }
                Grid.RefreshData();
                FocusRow(row.Id);
            }
            finally
            {
                _moving = false;
            }
            OnRowChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Переход на запись с данным Id (с вопросом об уходе с текущей записи)
        /// </summary>
        public void SetFocusedRowById(Guid id)
        {
            FocusRow(id);
        }

        /// <summary>
        /// Записи, которые таблица показывает (с учетом фильтра), в ее порядке
        /// </summary>
        public List<T> GetFilteredData<T>() where T : class
        {
            var result = new List<T>();
            for (var i = 0; i < Grid.RowCount; i++)
            {
                var row = Grid.GetRow(i) as T;
                if (row != null)
                {
                    result.Add(row);
                }
            }
            return result;
        }

        /// <summary>
        /// Переход на следующую строку; false — текущая строка последняя (или переход не разрешен)
        /// </summary>
        public bool SelectNextRow()
        {
            return MoveFocus(1);
        }

        /// <summary>
        /// Переход на предыдущую строку; false — текущая строка первая (или переход не разрешен)
        /// </summary>
        public bool SelectPrevRow()
        {
            return MoveFocus(-1);
        }

        private bool MoveFocus(int step)
        {
            var target = Grid.FocusedRowHandle + step;
            if (target < 0 || target >= Grid.RowCount)
            {
                return false;
            }
            Grid.FocusedRowHandle = target;
            return Grid.FocusedRowHandle == target;
        }

        /// <summary>
        /// Правки текущей строки в таблице отменяются (открытый редактор закрывается без сохранения)
        /// </summary>
        public void CancelUpdateCurrentRow()
        {
            Grid.HideEditor();
            Grid.RefreshRow(Grid.FocusedRowHandle);
        }

        public void DeleteFocusedRow()
        {
            if (FocusedRow != null)
            {
                Grid.DeleteRow(Grid.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Возвращает фокус на запись, которая была текущей до последнего перехода
        /// (например, после отмены добавления)
        /// </summary>
        public void ReturnPreviousFocusedRow()
        {
            if (_previousRowId.HasValue)
            {
                _moving = true;
                try
                {
                    FocusRow(_previousRowId.Value);
                }
                finally
                {
                    _moving = false;
                }
            }
            OnRowChanged(this, EventArgs.Empty);
        }

        private void FocusRow(Guid id)
        {
            for (var i = 0; i < Grid.RowCount; i++)
            {
                var row = Grid.GetRow(i) as IGuidKey;
                if (row != null && row.Id == id)
                {
                    Grid.FocusedRowHandle = i;
                    return;
                }
            }
        }

        private void Grid_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (_moving)
            {
                return;
            }
            var previous = Grid.GetRow(e.PrevFocusedRowHandle) as IGuidKey;
            if (previous != null && !FocusLostAvailable())
            {
                _moving = true;
                try
                {
                    Grid.FocusedRowHandle = e.PrevFocusedRowHandle;
                }
                finally
                {
                    _moving = false;
                }
                return;
            }
            _previousRowId = previous == null ? (Guid?)null : previous.Id;
            OnRowChanged(this, EventArgs.Empty);
        }

        private bool FocusLostAvailable()
        {
            if (OnFocusLost == null)
            {
                return true;
            }
            var args = new ResultEventArgs(true);
            OnFocusLost(this, args);
            return args.Result;
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    OnAdd(this, EventArgs.Empty);
                    e.Handled = true;
                    break;
                case Keys.Enter:
                    if (FocusedRow != null)
                    {
                        OnEdit(this, EventArgs.Empty);
                        e.Handled = true;
                    }
                    break;
                case Keys.Delete:
                    // A row being added is not deleted: the card hides «Удалить» while adding.
                    var focused = FocusedRow as IGuidKey;
                    if (FocusedRow != null && (focused == null || !focused.IsNew))
                    {
                        OnDelete(this, EventArgs.Empty);
                        e.Handled = true;
                    }
                    break;
            }
        }
    }
}
