/*
 * Provides a record-navigation bar over a list copied from an RbdBinding, with first, previous,
 * next and last buttons, a number box for jumping to a record, a record count, and add and close
 * buttons. Every position change goes through SetCurrentIndex. It clamps the index and asks
 * OnFocusLost subscribers for permission. Only then does it save the Id of the row being left,
 * update the number box and raise OnRowChanged. The buttons' Enabled flags also guard the public
 * navigation methods, so RefreshButtons runs after each move. SetSource must be called before the
 * row-editing methods, because they all work on the list it builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Common.EventArgs;
using RBD.Client.Common;
using RBD.Client.Domain.Base;
namespace RBD.Client.Forms.Controls.ControlCommon
{
    public partial class MassButtonsControl : UserControl
    {
        #region Private Fields
        /// <summary>
        /// Zero-based position in DataSource; it is written only inside SetCurrentIndex, and only
        /// when the focus-lost check passes.
        /// </summary>
        private int _currentIndex = 0;
        /// <summary>
        /// The add and row-changed events start with an empty handler so they can be raised without
        /// a null check; the close and focus-lost events are checked for null before raising.
        /// </summary>
        private event EventHandler _OnAdd = delegate { };
        private event EventHandler _OnClose;
        private event EventHandler<ResultEventArgs> _OnFocusLost;
        private event EventHandler _OnRowChanged = delegate { };
        #endregion
        public MassButtonsControl()
        {
            InitializeComponent();
            // Each navigation method checks the matching button's Enabled state, so a click and a
            // programmatic call obey the same bounds.
            btnNext.Click += (sender, e) => NextItem();
            btnLast.Click += (sender, e) => LastItem();
            btnPrev.Click += (sender, e) => PreviousItem();
            btnFirst.Click += (sender, e) => FirstItem();
            btnAdd.Click += (sender, e) => Add();
            btnClose.Click += (sender, e) => Close();
            // This fires on every key release, so typing "12" may first jump to record 1 and then
            // to record 12.
            tbNum.KeyUp += new KeyEventHandler(tbNum_Enter);
        }
        #region Private Properties
        /// <summary>
        /// These properties keep navigation permission in the button's own Enabled flag; NextItem
        /// and the other moves read it back as their guard.
        /// </summary>
        private bool FirstItemAllowed
        {
            get { return this.btnFirst.Enabled; }
            set { this.btnFirst.Enabled = value; }
        }
        private bool NextItemAllowed
        {
            get { return this.btnNext.Enabled; }
            set { this.btnNext.Enabled = value; }
        }
        private bool PrevItemAllowed
        {
            get { return this.btnPrev.Enabled; }
            set { this.btnPrev.Enabled = value; }
        }
        private bool LastItemAllowed
        {
            get { return this.btnLast.Enabled; }
            set { this.btnLast.Enabled = value; }
        }
        #endregion
        #region Public Properties
        private bool _AllowCreate = false;
        public bool AllowCreate
        {
            get { return _AllowCreate; }
            set { _AllowCreate = value; }
        }
        private bool AddNewAllowed
        {
            get { return this.btnAdd.Enabled; }
            // The Add button can be enabled only while AllowCreate is true, whatever value is
            // assigned.
            set { this.btnAdd.Enabled = value && this.AllowCreate; }
        }
        private IList<object> _DataSource;
        private IList<object> DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }
        
        /// <summary>
        /// Id of the row that was focused just before the last accepted position change;
        /// ReturnPreviousFocusedRow uses it to go back, for example after AddRow moved focus to a
        /// new row.
        /// </summary>
        private Guid? _LastRowId;
        private Guid? LastRowId
        {
            get { return _LastRowId; }
            set { _LastRowId = value; }
        }
        private int CurrentIndex
        {
            get { return _currentIndex; }
            set { SetCurrentIndex(value); }
        }
        /// <summary>
        /// With 3 rows MaxIndex is 2, so a request for 7 becomes 2 and -4 becomes 0; with an empty
        /// list MaxIndex is -1, so the clamp yields -1. Buttons are disabled during the check and
        /// rebuilt by RefreshButtons whether or not the move was accepted, so a vetoed move keeps
        /// the old index with matching buttons.
        /// </summary>
        private void SetCurrentIndex(int index)
        {
            index = index < 0 ? 0 : index;
            index = index > MaxIndex ? MaxIndex : index;
            DisableButtons();
            if ( FocusLostAvailable())
            {                
                // FocusedRow is read before _currentIndex changes, so the saved Id belongs to the
                // row being left.
                LastRowId = FocusedRow == null ? (Guid?)null : FocusedRow.Id;
                _currentIndex = index;
                // The number box shows 1-based positions, so index 2 is shown as "3"; writing it
                // back also replaces an out-of-range number the user typed with the clamped one.
                tbNum.Text = (index + 1).ToString();
                tbNum.Refresh();
                _OnRowChanged(this, EventArgs.Empty);
            }
            
            RefreshButtons();
        }
        /// <summary>
        /// All subscribers get the same ResultEventArgs, so the Result left by the last handler
        /// decides; with no subscribers the move is always allowed.
        /// </summary>
        private bool FocusLostAvailable()
        {
            if (_OnFocusLost != null)
            {
                ResultEventArgs args = new ResultEventArgs();
                _OnFocusLost(this, args);
                return args.Result;
            }
            return true;
        }
        /// <summary>
        /// For a loaded list this is Count - 1, so an empty list gives -1 and three items give 2;
        /// before any list is set it is 0.
        /// </summary>
        public int MaxIndex
        {
            get { return ((DataSource != null) ? (DataSource.Count - 1) : 0); }
        }
        private int DataSourceCount
        {
            get { return ((DataSource != null) ? DataSource.Count : 0); }
        }

        private void RefreshDataSourceCount()
        {
            this.lblRecords.Text = DataSourceCount.ToString();
        }
        #endregion
        #region  Public Methods
        /// <summary>
        /// Copies the binding into a fresh List&lt;object&gt;, replacing any earlier list, then
        /// picks the start row. A non-empty rowId focuses the row with that Id, with no move if
        /// none matches; otherwise the first row is focused. For an empty source it raises
        /// OnRowChanged, then either raises OnClose or starts a new record.
        /// </summary>
        public void SetSource<T>(RbdBinding<T> source, Guid? rowId) where T : class, IGuidKey
        {
            DataSource = new List<object>();
            foreach (T item in source)
            {
                DataSource.Add(item);
            }
            if (rowId != null && rowId != Guid.Empty)
            {
                SetFocusedRowById<T>(rowId.Value);
            }
            else if (DataSource.Any())
            {
                CurrentIndex = 0;
            }
            else
            {
                _OnRowChanged(this, EventArgs.Empty);
                if (!AllowCreate) // при запрте на добавление, контрол закрывается
                {
                    Close();
                }
                // Add does nothing when AllowCreate is false, so in that case only Close above has
                // an effect.
                Add();                
            }
        }
        #endregion
        #region NavigationButtons

        ///<summary>
        /// Переход к обьекту
        /// </summary>
        /// <param name="item"></param>
        private void JumpToItem(object item)
        {
            // IndexOf matches by equality; an item not in the list gives -1, which the clamp turns
            // into 0, or -1 for an empty list.
            CurrentIndex = DataSource.IndexOf(item);
        }

        /// <summary>
        /// Обновить кнопки
        /// </summary>
        private void RefreshButtons()
        {
            // At index 0 of 3 rows, First and Prev are disabled and Next and Last are enabled; at
            // index 2 it is the reverse; a single row disables all four.
            FirstItemAllowed = CurrentIndex > 0;
            PrevItemAllowed = CurrentIndex > 0;
            LastItemAllowed = CurrentIndex < MaxIndex;
            NextItemAllowed = CurrentIndex < MaxIndex;
            // Passing true leaves the final state to AllowCreate through the AddNewAllowed setter.
            AddNewAllowed = true;
            
            RefreshDataSourceCount();
        }

        /// <summary>
        /// Запретить кнопки
        /// </summary>
        private void DisableButtons()
        {
            FirstItemAllowed = false;
            LastItemAllowed = false;
            NextItemAllowed = false;
            PrevItemAllowed = false;
            AddNewAllowed = false;
        }

        #endregion
        
        #region InputFieldControl

        /// <summary>
        /// Событие срабатывает при отпускании клавиши
        /// в поле ввода записей
        /// </summary>
        private void tbNum_Enter(object sender, EventArgs e)
        {
            // The box is 1-based: typing "4" targets index 3, which JumpTo then clamps to the list
            // bounds.
            int num = tbNum.Text.To<int>() - 1;
            if (CurrentIndex != num)
            {
                JumpTo(num);
            }
        }

        /// <summary>
        /// Перейти на запись с номером index
        /// </summary>
        /// <param name="index"></param>
        private void JumpTo(int index)
        {
            CurrentIndex = index;
        }

        #endregion
        #region Actions

        /// <summary>
        /// Закрыть контрол,
        /// запускается обработчик во вне контрола 
        /// </summary>
        public void Close()
        {
            // Only raises OnClose; the control itself is not hidden or disposed here.
            if (_OnClose != null)
            {
                _OnClose(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Перейти к следующей записи
        /// </summary>
        public void NextItem()
        {
            // Next is enabled only while CurrentIndex < MaxIndex, so the increment never passes
            // the last row.
            if (NextItemAllowed)
            {
                CurrentIndex++;
            }
        }
        /// <summary>
        /// Перейти к последней записи
        /// </summary>
        public void LastItem()
        {
            if (LastItemAllowed)
            {
                CurrentIndex = MaxIndex;
            }
        }
        /// <summary>
        /// Перейти к первой записи
        /// </summary>
        public void FirstItem()
        {
            if (FirstItemAllowed)
            {
                CurrentIndex = 0;
            }
        }
        /// <summary>
        /// Перейти к предыдущей записи
        /// </summary>
        public void PreviousItem()
        {
            // Prev is enabled only while CurrentIndex > 0, so the decrement never goes below the
            // first row.
            if (PrevItemAllowed)
            {
                CurrentIndex--;
            }
        }
        /// <summary>
        /// Добавить запись
        /// </summary>
        public void Add()
        {
            // Needs the same OnFocusLost permission as a move; after OnAdd handlers run, the
            // buttons and record count are rebuilt to show any rows they added.
            if (AllowCreate && FocusLostAvailable())
            {
                _OnAdd(this, EventArgs.Empty);
                RefreshButtons();
            }
        }
        #endregion
        #region  Events

        /// <summary>
        /// Происходит, при изменении текущей позиции
        /// </summary>
        public event EventHandler OnRowChanged
        {
            add { _OnRowChanged += value; }
            remove { _OnRowChanged -= value; }
        }
        /// <summary>
        /// Происходит при нажатии кнопки Добавить
        /// </summary>
        public event EventHandler OnAdd
        {
            add { _OnAdd += value; }
            remove { _OnAdd -= value; }
        }
        /// <summary>
        /// Происходит при закрытии данных 
        /// </summary>
        public event EventHandler OnClose
        {
            add { _OnClose += value; }
            remove { _OnClose -= value; }
        }
        /// <summary>
        /// Происходит при потере фокуса. Аргументы Результат, если равен false, то все последующие действия
        /// после потери фокуса будут прерваны, до того момента как этот результат не станет true.
        /// </summary>
        public event EventHandler<ResultEventArgs> OnFocusLost
        {
            add { _OnFocusLost += value; }
            remove { _OnFocusLost -= value; }
        }
        /// <summary>
        /// Предоставляет возможность поставить фокус на выбранную строку
        /// по средствам Guid
        /// </summary>
        /// <param name="id"></param>
        public void SetFocusedRowById<T>(Guid id) where T : class, IGuidKey
        {
            // Every item must be a T or the foreach cast throws; when no item has the Id, nothing
            // changes, buttons included.
            foreach (T item in DataSource)
            {
                if (item != null && (item.Id == id))
                {
                    JumpToItem(item);
                    return;
                }
            }
        }
        public IGuidKey FocusedRow
        {
            get
            {
                // An out-of-range index, such as -1 for an empty list, gives null instead of
                // throwing; an item that does not implement IGuidKey also gives null.
                return ((_currentIndex >= 0 && _currentIndex <= MaxIndex) ? (DataSource[_currentIndex] as IGuidKey) : null);
            }
            set
            {
                // Goes through the full SetCurrentIndex path, so OnFocusLost subscribers can veto
                // it.
                CurrentIndex = DataSource.IndexOf(value);
            }
        }
        /// <summary>
        /// Удаляет запись из контрола
        /// </summary>
        public void DeleteFocusedRow()
        {
            // Only the list changes; CurrentIndex, the count label and the buttons stay as they
            // are until the next refresh.
            if (FocusedRow != null)
            {
                DataSource.Remove(FocusedRow);
            }
        }
        /// <summary>
        /// Удаляет запись из контрола, принимая на вход Ид
        /// </summary>
        /// <param name="id"></param>
        public void DeleteRowById<T>(Guid id) where T : class, IGuidKey
        {
            // Every item must be a T or the foreach cast throws; only the first item with the Id
            // is removed.
            object item = null;
            foreach (T p in DataSource)
            {
                if (p != null && (p.Id == id))
                {
                    item = p;
                    break;
                }
            }
            if (item != null)
            {
                DataSource.Remove(item);
            }
        }
        /// <summary>
        /// Возвращает индекс текущей записи
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="row"></param>
        /// <returns></returns>
        private int? GetItemIndex<T>(T row) where T : class, IGuidKey
        {
            // Null entries are skipped; the result is the position of the first item whose Id
            // equals row.Id, or null when none does.
            foreach (T item in DataSource)
            {
                if (item == null)
                    continue;
                if (item.Id == row.Id)
                {
                    return DataSource.IndexOf(item);
                }
            }
            return null;
        }

        /// <summary>
        /// Добавляет строку или делает апдейт записи
        /// </summary>
        /// <param name="row">Строка, которую нужно добавить/обновить</param>
        public void AddOrUpdateRow<T>(T row) where T : class, IGuidKey
        {
            // A focused row marked IsNew is dropped first, so the given row takes its place
            // instead of sitting beside it. For example, [A, B, N] with N focused and new, plus a
            // row R whose Id matches nothing, gives [A, B, R].
            if (FocusedRow != null && FocusedRow.IsNew)
            {
                DataSource.Remove(FocusedRow);
            }
            int? index = GetItemIndex(row);
            if (index != null)
            {
                // A matching Id keeps the position: in [A, B, C], an updated B goes back in at
                // index 1.
                DataSource.RemoveAt(index.Value);
                DataSource.Insert(index.Value, row);
                RefreshButtons();
            }
            else
            {
                DataSource.Add(row);
                RefreshButtons();
            }
        }
        /// <summary>
        /// Добавляет строку
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="row"></param>
        public void AddRow<T>(T row) where T : IGuidKey
        {
            DataSource.Add(row);
            // Setting FocusedRow moves to the appended row and saves the previous row's Id in
            // LastRowId, unless OnFocusLost vetoes the move.
            FocusedRow = row;
        }
        /// <summary>
        /// Переход в строку, которая была активной до момента добавления новой записи
        /// </summary>
        public void ReturnPreviousFocusedRow()
        {
            // LastRowId is null when no move has been accepted yet or no row was focused at the
            // last one; then subscribers are only told the row changed.
            if (LastRowId != null)
            {
                SetFocusedRowById<IGuidKey>(LastRowId.Value);
            }
            else
            {
                _OnRowChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
