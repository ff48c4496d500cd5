/*
 * Base presenter for a list screen with an edit panel. It listens to the view's add, edit, save,
 * cancel, delete, row-change and focus-loss events and moves between the View, Add and Edit modes,
 * which it always reads back from View.CurrentMode. Derived classes do the record work through the
 * abstract members (validate, insert, save, delete, new row, selected row). This class sets the
 * order of calls: permissions, then lockers, then the mode switch, then the tab page controller
 * refresh. Access rights combine the user's rights on the secure object, taken from the view's
 * SecureAccessAttribute, with an IPermissionChecker resolved from the container.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain.Base;
using RBD.Client.Forms;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.MVP
{
    /// <summary>
    /// T1 is both the view and the row source for T3. T3 must have a parameterless constructor and
    /// a Guid key, so CreateRecord can build an instance and give it a fresh Id.
    /// </summary>
    public abstract class PresenterSbor<T1, T2, T3>
        : Presenter<T1,T2> 
        where T1:class, IViewSbor, ISourceControl<T3>
        where T2:System.Windows.Forms.Control
        where T3:class, IGuidKey, new()
    {
        /// <summary>
        /// Passed to TabPageController in the constructor as the callback that fills the tab pages.
        /// </summary>
        protected abstract void PopulateInfo(ITabPageController pageController);
        /// <summary>
        /// SaveRecord, InsertRecord and DeleteRecord return false to abort. The caller then returns
        /// early and leaves the mode and the grid as they were.
        /// </summary>
        protected abstract bool SaveRecord();
        protected abstract bool InsertRecord(T3 record);
        protected abstract bool DeleteRecord();
        protected abstract bool Validate();
        protected abstract T3 SelectedRow { get; }
        protected abstract T3 CreateNewRow();

        #region Конструкторы

        /// <summary>
        /// конструктор 
        /// </summary>
        /// <param name="form">Представление</param>
        protected PresenterSbor(Type form)
            : base(form)
        {
            // Reads the secure object from the view's attribute. If the view has no attribute,
            // SecureObject keeps its default value and AllowAccess checks against that.
            SetupSecureObject();
            // Data loading waits for the view's Load event rather than running in the constructor,
            // so the view is fully built before Initialize and BuildList run.
            View.Load += (s, e) => Load();
            View.OnAdd += View_OnAdd;
            View.OnCancel += View_OnCancel;
            View.OnDelete += View_OnDelete;
            View.OnEdit += View_OnEdit;
            View.OnSave += View_OnSave;
            View.OnSelectedRowChange += View_OnSelectedRowChange;
            View.OnRowFocusLost += View_OnRowFocusLost;
            PageController = new TabPageController(PopulateInfo, View);
        }

        #endregion

        #region счет ы pagecontroller

        private ITabPageController _pageController;
        /// <summary>
        /// универсальный контроллер счетов справочника
        /// </summary>
        protected ITabPageController PageController
        {
            get { return _pageController; }
            set { _pageController = value; }
        }


        #endregion

        #region Обработка событий внутр представления

        /// <summary>
        /// загрузка данных при инициализации
        /// </summary>
        protected virtual void Load()
        {
            // Initialize comes first, then the list is filled, then the view is put in View mode.
            // When MassControl is set, the mode is left as the view set it.
            View.Initialize() ;
            BuildList();
            if (!View.MassControl)
            {
                SwitchModeView(ControlMode.View);
            }
        }

        /// <summary>
        /// переход на другую строку
        /// </summary>
        private void View_OnSelectedRowChange(object sender, EventArgs e)
        {
            // Permissions are recomputed on every row change because update and delete also
            // require IsRowSelected. The AfterSelectRowChange hook runs only when update is
            // allowed.
            SetControlPermission();
            if (View.AllowUpdate)
            {
                AfterSelectRowChange();
            }
            PageController.Populate();
            View.ApplyLocks();
        }

        /// <summary>
        /// нажатие кнопки сохранения изменений
        /// </summary>
        private void View_OnSave(object sender, EventArgs e)
        {
            SaveOrInsertRecord();
        }

        #endregion

        #region Записи

        /// <summary>
        /// An override that returns a record makes Edit-mode saving skip SaveRecord, but the view
        /// still switches back to View mode.
        /// </summary>
        protected virtual T3 TryToRestoreDuplicate()
        {
            return null;
        }

        protected virtual T3 CreateRecord()
        {
            // The new record gets a fresh Guid. If an override returns null, SaveOrInsertRecord
            // inserts SelectedRow instead.
            var result = new T3()
                         {
                             Id = Guid.NewGuid()
                         };
            return result;
        }

        /// <summary>
        /// сохранение или добавление записи
        /// </summary>
        protected void SaveOrInsertRecord()
        {
            // If validation fails, nothing is saved and the mode stays as it was. When already in
            // View mode and validation passes, only the switch to View runs.
            if (Validate())
            {
                if (IsNewMode)
                {
                    using (var w = new WaitCursor())
                    {
                        var record = CreateRecord();
                        if (record != null)
                        {
                            // Returning before SwitchModeView keeps the user in Add mode, with the
                            // row intact, when the insert fails.
                            if (!InsertRecord(record)) return;
                        }
                        else if (!InsertRecord(SelectedRow)) return;
                    }
                }
                else if (IsEditMode)
                {
                    using (var w = new WaitCursor())
                    {
                        var item = TryToRestoreDuplicate();
                        if (item == null)
                        {
                            if (!SaveRecord()) return;
                        }
                    }
                }

                // Reached only after a successful insert, a successful save, or a restored
                // duplicate.
                SwitchModeView(ControlMode.View);
            }
        }

        /// <summary>
        /// построение списка записей, загрузка данных
        /// </summary>
        protected virtual void BuildList()
        {
            try
            {
                // The view is disabled while data loads. The finally block re-enables it even if
                // GetBindingData or SetSource throws. FocusedRowId tells the view which row to
                // focus after binding.
                View.Enabled = false;
                View.SetSource(GetBindingData(), FocusedRowId);
            }
            finally
            {
                View.Enabled = true;
            }
        }

        protected virtual void CancelEdit()
        {
            
        }

        #endregion

        #region Потеря фокуса

        /// <summary>
        /// The default of true means every cancel asks for confirmation and every focus loss shows
        /// the Yes/No/Cancel prompt, unless an override reports no change.
        /// </summary>
        protected virtual bool IsDataRowChanged()
        {
            return true;
        }

        void View_OnRowFocusLost(object sender, RBD.Common.EventArgs.ResultEventArgs e)
        {
            // e.Result tells the view whether the row may lose focus. It is true only when the
            // presenter ends up in View mode.
            e.Result = SaveRecordWhenFocusLost();
        }

        protected bool SaveRecordWhenFocusLost()
        {
            if (IsNewMode || IsEditMode)
            {
                if (IsDataRowChanged())
                {
                    // Yes saves, but a failed validation or save leaves Edit/Add mode, so the
                    // result is false. No discards the edits, giving true. Cancel changes nothing,
                    // giving false and keeping the focus on the row.
                    switch (EditConfirmIfFocusLost())
                    {
                        case RbdDialogResult.Yes:
                            SaveOrInsertRecord();
                            break;
                        case RbdDialogResult.No:
                            CancelEditRecord();
                            break;
                    }
                }
                else CancelEditRecord();
            }

            return IsViewMode;
        }

        private RbdDialogResult EditConfirmIfFocusLost()
        {
            return View.ShowYesNoCancelDialog("Подтвердить редактирование записи?", "Редактирование не завершено");
        }

        #endregion

        #region режимы редактирования и добавления

        /// <summary>
        /// кнопка редактирования текущей записи
        /// </summary>
        private void View_OnEdit(object sender, EventArgs e)
        {
            EditRecord();
        }

        protected void EditRecord()
        {
            // Lockers are applied before the mode switch, and all pages are filled afterwards so
            // they reflect Edit mode.
            SetLockers();
            SwitchModeView(ControlMode.Edit);
            PageController.PopulateAllPages();
        }

        protected event EventHandler ModeChanged;

        /// <summary>
        /// The view switches first, then the ModeChanged subscribers run, then the ChangeViewMode
        /// override. Subscribers and the override therefore already see the new CurrentMode.
        /// </summary>
        private void SwitchModeView(ControlMode mode)
        {
            View.SwitchToMode(mode);
            if (ModeChanged != null)
            {
                ModeChanged.Invoke(this, EventArgs.Empty);
            }
            ChangeViewMode(mode);
        }

        protected virtual void ChangeViewMode(ControlMode mode)
        {
            
        }

        protected bool ConfirmDelete()
        {
            return View.ShowConfirmMessage("Вы уверены, что хотите удалить выбранную запись?", "Подтверждение удаления");
            
        }

        /// <summary>
        /// нажатие кнопки удаления
        /// </summary>
        private void View_OnDelete(object sender, EventArgs e)
        {
            // DeleteRecord runs under the wait cursor. On false the method returns, so the grid
            // row stays and the mode is unchanged.
            using (new WaitCursor())
            {
                if (!DeleteRecord()) return;
                
            }
            View.DeleteFocusedRow();
            PageController.Populate();
            SwitchModeView(ControlMode.View);
        }

        /// <summary>
        /// The modes keep no state of their own and always reflect View.CurrentMode.
        /// </summary>
        protected  bool IsNewMode { get { return View.CurrentMode == ControlMode.Add; } }
        protected  bool IsViewMode { get { return View.CurrentMode == ControlMode.View; } }
        protected  bool IsEditMode { get { return View.CurrentMode == ControlMode.Edit; } }

        /// <summary>
        /// отмена редактирования, добавления
        /// </summary>
        private void View_OnCancel(object sender, EventArgs e)
        {
            // Confirmation is asked only when the row changed. Declining keeps the user in edit.
            if (IsDataRowChanged() && !View.ShowConfirmMessage("Отменить выполненные изменения?", "Подтверджение")) return;
            CancelEditRecord();
        }

        protected void CancelEditRecord()
        {
            View.CancelEdit();
            // IsNewMode is captured before the switch to View, which would make it false. This way
            // the previously focused row is restored only when an Add is cancelled.
            var newMode = IsNewMode;
            SwitchModeView(ControlMode.View);
            if (newMode) View.ReturnPreviousFocusedRow();
            PageController.Clear();
            PageController.Populate();
            CancelEdit();
        }

        #endregion

        #region новая запись

        /// <summary>
        /// кнопка добавления записи
        /// </summary>
        void View_OnAdd(object sender, EventArgs e)
        {
            AddNewRecord();
        }

        protected virtual void AddNewRecord()
        {
            // The blank row from CreateNewRow is added to the grid before lockers and the mode
            // switch, so they act on the new row.
            View.AddNewRow(CreateNewRow());
            SetLockers();
            SwitchModeView(ControlMode.Add);
            PageController.PopulateAllPages();
        }

        #endregion

        #region доступ к функциям

        protected bool IsRowSelected
        {
            get { return View.IsRowSelected; }
        }

        /// <summary>
        /// Установка доступности кнопок в зав-ти от прав на объек
        /// </summary>
        protected virtual void SetControlPermission()
        {
            // Pushes the computed rights to the view, which uses the Allow flags for its buttons.
            View.AllowView = IsViewAllowed;
            View.AllowCreate = IsCreateAllowed;
            View.AllowUpdate = IsUpdateAllowed;
            View.AllowUpdateExceptCode = IsUpdateExceptCodeAllowed;
            View.AllowDelete = IsDeleteAllowed;
        }

        protected virtual void AfterSelectRowChange()
        {
            
        }

        protected virtual void SetLockers()
        {
            
        }

        protected virtual bool IsCreateAllowed
        {
            get { return AllowAccess(Permissions.Create); }
        }

        protected virtual bool IsUpdateAllowed
        {
            get { return IsRowSelected && AllowAccess(Permissions.Update); }
        }

        protected virtual bool IsUpdateExceptCodeAllowed
        {
            get { return IsRowSelected && AllowAccess(Permissions.UpdateExceptCode); }
        }

        protected virtual bool IsDeleteAllowed
        {
            get { return IsRowSelected && AllowAccess(Permissions.Delete); }
        }

        protected bool IsViewAllowed
        {
            get { return AllowAccess(Permissions.View); }
        }

        protected bool AllowAccess(Permissions permissions)
        {
            // Access needs both the user's rights on the secure object and the view-level
            // permission check to pass.
            return UserPrincipal.UserPermissions.AllowAccess(SecureObject, permissions) &&
                  PermissionChecker.CheckObjectPermissions(View, permissions);
        }

        protected MessageList GetLocksList()
        {
            var messageList = new MessageList();
            if (!AllowAccess(Permissions.Create))
                messageList.Add("Нет прав доступа на добавление записей");
            // The update message appears only when both full update and update-except-code are
            // denied. If either is allowed, no message is added.
            if (!AllowAccess(Permissions.Update) & !AllowAccess(Permissions.UpdateExceptCode))
                messageList.Add("Нет прав доступа на изменение записей");
            if (!AllowAccess(Permissions.Delete))
                messageList.Add("Нет прав доступа на удаление записей");
            
            // The lock text for the selected object is added only when it is non-empty.
            var messageBlock = Services.Lockers.LockerInfo.GetLockMessage(View.SelectedObject);
            if (messageBlock.Length > 0) messageList.Add(messageBlock);
            return messageList;
        }

        protected virtual void View_ShowLocks(object sender, EventArgs e)
        {
            var messageList = GetLocksList();
            // An empty list shows the "no locks" text. Otherwise all collected messages are shown
            // together.
            View.ShowInfoMessage(!messageList.HasMessages ? "Блокировок нет" : messageList.ToString(), "Блокировки");
        }

        private SecureObjectType _secureObject;

        private SecureObjectType SecureObject
        {
            get { return _secureObject; }
            set { _secureObject = value; }
        }

        private void SetupSecureObject()
        {
            var attribute = View.GetType().GetAttribute<SecureAccessAttribute>();
            if (attribute != null) SecureObject = attribute.ObjectType;
        }

        private IPermissionChecker PermissionChecker
        {
            // Resolved from the container again on each access, with no caching.
            get { return WinsdorContainer.GetContainer.Resolve<IPermissionChecker>(); }
        }

        #endregion

        /// <summary>
        /// Поиск по списку, который не постраничный: строка автофильтра таблицы; сброс фильтра
        /// снимает условия и прячет строку.
        /// </summary>
        protected void ShowFilterRow(bool show)
        {
            // Filters are cleared before the auto-filter row is hidden, so no conditions stay
            // active with no visible row to reset them.
            var grid = (CurrentView as UserControlSbor).GridView;
            if (!show) grid.ClearColumnsFilter();
            grid.OptionsView.ShowAutoFilterRow = show;
            grid.RefreshData();
        }

        /// <summary>
        /// Read by BuildList, which passes it to SetSource to choose the row to focus after
        /// loading.
        /// </summary>
        public Guid? FocusedRowId { get; set; }
        protected virtual IEnumerable<T3> GetData()
        {
            return null;
        }
        protected RbdBinding<T3> GetBindingData()
        {
            // The HashSet drops items that are equal under T3's equality. GetData must return a
            // non-null sequence, because UnionWith rejects null.
            var data = new HashSet<T3>();
            EventHandler action = (a, b) => data.UnionWith(GetData());
            var wait = new WaitWindow();
            // The wait window runs the delegate that fills the set in its Asynh mode. ShowDialog
            // displays it, and the collected set is then wrapped in an RbdBinding.
            wait.Add(WaitWindow.CallDelegateMethod.Asynh, action);
            ShowDialog(wait);
            return new RbdBinding<T3>(data);
        }
    }
}
