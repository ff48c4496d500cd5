/*
 * A DevExpress grid shows participant records grouped by a shared duplicate key (DublicateValue)
 * and lets the user give each row a merge order in the ActionType column. Order "1" marks the main
 * record of a group, and higher numbers mark its duplicates. DataBind counts rows per key into
 * priorityRow, which feeds the order dropdown and the default order chosen on click. ValidateRow
 * checks each edit, and a ranking button fills orders on a worker thread that marshals every grid
 * access through Invoke. The merge, card and undo buttons raise events for the presenter, which
 * also reads the options panel through MergeParam and PriorityOY.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.MVP;
using DevExpress.XtraEditors;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using System.Threading;
using RBD.Client.Common;
using DevExpress.XtraEditors.Controls;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Dto;

namespace RBD.Client.Forms.Controls
{
    public class ParticipantDublicationControl :
        UserControlSbor,
        IParticipantDublication,
        IView
    {
        /// <summary>
        /// Maps the hash code of a DublicateValue to the number of rows sharing it; for example,
        /// three rows with key "X" give one entry with value 3. Different keys with equal hash
        /// codes are counted together. Every access locks the map because FillPriority also runs on
        /// a thread-pool thread.
        /// </summary>
        private readonly Dictionary<int, int> priorityRow = new Dictionary<int, int>();

        /// <summary>
        /// Starts as an empty handler so bt_merge_Click can raise it without a null check when
        /// nobody has subscribed.
        /// </summary>
        private EventHandler<CustomEventArgs<ParticipantDublicationItemBase[]>> mergeEvent =
            (a, b) => { };

        public ParticipantDublicationControl()
        {
            InitializeComponent();

            // Layout code creates ActionType with AllowEdit false, so this turns editing back on;
            // the null check covers a view that has no column with that name.
            if (viewParticipantDublication.Columns["ActionType"] != null)
                viewParticipantDublication.Columns["ActionType"].OptionsColumn.AllowEdit = true;
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            // The registry navigation actions are added only when Key.IsValnoren is set.
            if (Key.IsValnoren)
            {
                // Each action only sends a message to open the related participant screen; the
                // control itself does not change.
                Toolbar.AddGroupAction(ContentToolbarActions.ParticipantRegistry, "Регистрация на экзамен",
                    (o, e) => Messages.CallOpenParticipantsRegister());
                Toolbar.AddGroupAction(ContentToolbarActions.ParticipantsDoubles, "Дубликаты участников",
                    (o, e) => Messages.CallOpenParticipantsDoubles());
                Toolbar.AddGroupAction(ContentToolbarActions.ReregisterCheck, "Проверка повторных регистраций",
                    (o, e) => Messages.CallOpenParticipantsReregisterCheck());
            }
        }

        /// <summary>
        /// Параметры объединения дублей
        /// 0 - регистрацию
        /// 1 - регистрацию и экзамен
        /// 2 - экзаменационную работу
        /// </summary>
        public Int32 MergeParam
        {
            // Returns -1 when the combo has no selected item.
            get { return cb_MergeParam.SelectedIndex; }
        }

        /// <summary>
        /// Статус фоновой операции
        /// 0 - операция не выполняется
        /// 1..100 - процент выполнения операции
        /// </summary>
        public Int32 ProgressStatus
        {
            set
            {
                // Zero hides the bar and any other value shows it, with the number written as its
                // text; TheadRange sets it only inside Invoke because it touches a control.
                progressBar.Visible = (value != 0);
                progressBar.Text = value.ToString();
            }
        }

        public Boolean CanCancel
        {
            set
            {
                // The undo button starts disabled in the layout, so it can only be used after the
                // presenter sets this to true.
                bt_RemoveMerge.Enabled = value;
            }
        }

        /// <summary>
        /// ОО регистрации основной записи определять с учётом ОО регистрации дублей
        /// </summary>
        public Boolean PriorityOY
        {
            get
            {
                return cb_PriorityOY.Checked;
            }
        }

        /// <summary>
        /// Counts the groups at once, so the dropdown and SetPriority have data at once, then
        /// queues a second count of the same source on the thread pool. Grouping on DublicateValue
        /// with index 0 makes it the only grouping level. BeginDataUpdate leaves grid redraws
        /// suspended until UnlockGrid calls EndDataUpdate, so the caller must pair the two.
        /// </summary>
        public void DataBind(RbdBinding<ParticipantDublicationItemExt> datasource)
        {
            FillPriority(datasource);
            ThreadPool.QueueUserWorkItem(FillPriority, datasource);
            gridParticipantDublication.DataSource = datasource;
            viewParticipantDublication.Columns["DublicateValue"].GroupIndex = 0;
            viewParticipantDublication.ExpandAllGroups();
            viewParticipantDublication.BeginDataUpdate();
        }

        /// <summary>
        /// Public face of mergeEvent; bt_merge_Click raises it with the rows from GetItemChages.
        /// </summary>
        public event EventHandler<CustomEventArgs<ParticipantDublicationItemBase[]>> OnMerge
        {
            add { mergeEvent += value; }
            remove { mergeEvent -= value; }
        }
        /// <summary>
        /// Defaults to an empty handler so btParticipantCard_Click can raise it directly.
        /// </summary>
        private event EventHandler<CustomEventArgsSecondArgument<Guid, Guid>> showParticipantInfoEvent =
            (a, b) => { };
        public event EventHandler<CustomEventArgsSecondArgument<Guid, Guid>> ShowParticipantInfo
        {
            add { showParticipantInfoEvent += value; }
            remove { showParticipantInfoEvent -= value; }
        }
        /// <summary>
        /// Has no default handler, so bt_RemoveMerge_Click checks it for null before raising it.
        /// </summary>
        private event EventHandler removeLastMergeEvent;
        public event EventHandler RemoveLastMerge
        {
            add { removeLastMergeEvent += value; }
            remove { removeLastMergeEvent -= value; }
        }

        /// <summary>
        /// For each row whose ParticipantID is a key of the argument, the two counts are written
        /// straight into the row object. The date, codes and duplicate count go through
        /// SetRowCellValue so the grid redraws those cells. ExamRegistry is written back from the
        /// row after the counts change. Rows missing from the dictionary keep their values.
        /// </summary>
        public void RefreshSchools(Dictionary<Guid, ParticipantDublicationExPresenter.SchoolGovernment> argument)
        {
            for (int i = 0; i < this.viewParticipantDublication.RowCount; i++)
            {
                var row = this.viewParticipantDublication.GetRow(i) as ParticipantDublicationItemExt;
                if (!viewParticipantDublication.IsValidRowHandle(i)) continue;
                if (row != null)
                {
                    if (argument.ContainsKey(row.ParticipantID))
                    {
                        row.RegistryCount = argument[row.ParticipantID].OnStationCount;
                        row.ExamCount = argument[row.ParticipantID].ExamCount;
                        viewParticipantDublication.SetRowCellValue(i, viewParticipantDublication.Columns["RegistrationDate"],
                            argument[row.ParticipantID].RegistrationDate);
                        viewParticipantDublication.SetRowCellValue(i, viewParticipantDublication.Columns["ExamRegistry"],
                            row.ExamRegistry);
                        viewParticipantDublication.SetRowCellValue(i, viewParticipantDublication.Columns["SchoolCode"],
                            argument[row.ParticipantID].SchoolCode);
                        viewParticipantDublication.SetRowCellValue(i, viewParticipantDublication.Columns["GovernmentCode"],
                            argument[row.ParticipantID].GovernmentCode);
                        viewParticipantDublication.SetRowCellValue(i, viewParticipantDublication.Columns["DublicationCount"],
                            argument[row.ParticipantID].DubleCount);
                    }
                }

            }

        }

        /// <summary>
        /// Closes the update that DataBind opened with BeginDataUpdate; until then the grid does
        /// not redraw.
        /// </summary>
        public void UnlockGrid()
        {
            viewParticipantDublication.EndDataUpdate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            bt_show_Click(this, e);
        }
        /// <summary>
        /// cb_ActionType is one editor shared by every row, so its items are rebuilt for the row
        /// that gets focus: a blank item followed by 1 to n, where n is the size of the row's
        /// group. A group of 3 yields "", "1", "2", "3". The list is cleared first and stays empty
        /// when the row is missing or its key was never counted.
        /// </summary>
        void SetRepositoryPriority(int rowHandle)
        {
            cb_ActionType.Items.Clear();
            var view = viewParticipantDublication.GetRow(rowHandle) as ParticipantDublicationItemExt;
            if (view != null)
            {
                int key = view.DublicateValue.GetHashCode();
                lock (priorityRow)
                if (priorityRow.ContainsKey(key))
                {
                    int rowCount = priorityRow[key];
                    cb_ActionType.Items.Add(new CheckedListBoxItem("",""));
                    for (int i = 1; i <= rowCount; i++)
                    {
                        cb_ActionType.Items.Add(new CheckedListBoxItem(i.ToString(),i.ToString()));
                    }
                }
            }
        }
        /// <summary>
        /// Takes an object so it fits the thread-pool callback. State that is not an enumerable of
        /// ParticipantDublicationItemExt leaves the map untouched; otherwise the map is cleared and
        /// rebuilt with one increment per row.
        /// </summary>
        void FillPriority(object state)
        {
            var source = state as IEnumerable<ParticipantDublicationItemExt>;
            lock (priorityRow)
            if (source != null)
            {
                priorityRow.Clear();
                foreach (var item in source)
                {
                    int key = item.DublicateValue.GetHashCode();
                    if (priorityRow.ContainsKey(key))
                        priorityRow[key]++;
                    else
                        priorityRow.Add(key, 1);
                }
            }
        }

        private void bt_show_Click(object sender, EventArgs e)
        {
        }

        private void viewParticipantDublication_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Rebuilds the dropdown so it offers only the order numbers that fit the new row's
            // group.
            SetRepositoryPriority(e.FocusedRowHandle);
        }

        /// <summary>
        /// A click on the ActionType cell of a row with a null order fills in the next free number.
        /// Writing it through SetRowCellValue fires the change handlers, which mark the row IsDuty.
        /// Rows whose order is an empty string are not filled.
        /// </summary>
        private void viewParticipantDublication_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            if (e.HitInfo.Column != null && e.HitInfo.Column.FieldName == "ActionType")
            {
                var view = viewParticipantDublication.GetRow(e.RowHandle) as ParticipantDublicationItemExt;
                if (view != null && view.ActionType == null)
                {
                    SetPriority(view);
                    viewParticipantDublication.SetRowCellValue(e.RowHandle, e.HitInfo.Column, view.ActionType);
                }
            }
        }
        /// <summary>
        /// Назначен по умолчанию
        /// </summary>
        /// <param name="entity"></param>
        void SetPriority(ParticipantDublicationItemBase entity)
        {
            // Scans the rows of the same group for the highest numeric order and assigns one more.
            // Example: the others hold "1" and "2" in a group of 4, so max is 2, 4 >= 2, and the
            // entity gets "3". Empty or non-numeric orders are ignored, and a group absent from
            // priorityRow leaves the entity unchanged.
            int key = entity.DublicateValue.GetHashCode();
            lock (priorityRow)
            if (priorityRow.ContainsKey(key))
            {
                int _amax = 0;
                for (int i = 0; i < this.viewParticipantDublication.RowCount; i++)
                {
                    var _row = this.viewParticipantDublication.GetRow(i) as ParticipantDublicationItemExt;
                    if (!viewParticipantDublication.IsValidRowHandle(i)) continue;
                    if (_row != null)
                    {
                        if (_row.DublicateValue == entity.DublicateValue)
                        {

                            int intActionType;
                            if (Int32.TryParse(_row.ActionType, out intActionType))
                            {
                                if (_amax < intActionType)
                                    _amax = intActionType;
                            }
                        }
                    }
                }

                // With no numbered rows in the group, _amax stays 0 and the entity becomes "1",
                // the main record.
                if (priorityRow[key] >= _amax) entity.ActionType = (_amax + 1).ToString();
            }
        }

        /// <summary>
        /// Picking from the list yields a CheckedListBoxItem, so it is swapped for its Description;
        /// the cell then stores a string such as "2" rather than the item object.
        /// </summary>
        private void cb_ActionType_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var item = e.NewValue as CheckedListBoxItem;
            if (item != null)
            {
                e.NewValue = item.Description;
            }
        }

        /// <summary>
        /// Returns true as soon as any row in the group carries order "1"; a group with no such row
        /// returns false.
        /// </summary>
        bool HasMainRecord(string DublicateValue)
        {
            for (int i = 0; i < viewParticipantDublication.RowCount; i++)
            {
                var row = viewParticipantDublication.GetRow(i) as ParticipantDublicationItemExt;
                if (!viewParticipantDublication.IsValidRowHandle(i)) continue;
                if (row.DublicateValue == DublicateValue)
                {
                    if (row.ActionType == "1")
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks run in this order: an empty order passes; text that is not an integer fails; an
        /// order already used by another participant of the group fails; "1" passes with no more
        /// checks; any other number needs a main record in the group and a participant that Locker
        /// reports as having no blanks and no seat. Each failure marks the ActionType column and
        /// sets Valid to false.
        /// </summary>
        void viewParticipantDublication_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            var row = e.Row as ParticipantDublicationItemExt;
            if (row != null)
            {
                if (row.ActionType == null || row.ActionType.Equals(""))
                    return;
                int i;
                if (!int.TryParse(row.ActionType, out i))
                {
                    viewParticipantDublication.SetColumnError(viewParticipantDublication.Columns["ActionType"], "Введено недопустимое значение");
                    e.Valid = false;
                }
                else
                {
                    if (!ChechUnique(row))
                    {
                        e.ErrorText = "Порядок следования уникален внутри группы";
                        viewParticipantDublication.SetColumnError(viewParticipantDublication.Columns["ActionType"], e.ErrorText);
                        e.Valid = false;
                    }
                    else
                    {
                        // The main record skips the checks below, so a participant with blanks or
                        // a seat may still become "1".
                        if (i == 1)
                            return;
                        if (!row.ActionType.Equals("") && !HasMainRecord(row.DublicateValue))
                        {
                            e.ErrorText = "Перед назначением дубликатов нужно определить главную запись";
                            viewParticipantDublication.SetColumnError(viewParticipantDublication.Columns["ActionType"], e.ErrorText);
                            e.Valid = false;
                        }
                        else
                        {
                            if (Locker.IsParticipantHasBlanks(row.ParticipantID))
                            {
                                e.ErrorText = "Участник с бланком не может быть назначен дубликатом";
                                viewParticipantDublication.SetColumnError(viewParticipantDublication.Columns["ActionType"], e.ErrorText);
                                e.Valid = false;
                            }
                            else
                            {
                                if (Locker.IsParticipantInSeat(row.ParticipantID))
                                {
                                    e.ErrorText = "Участника участвующего в рассадке невозможно сделать дубликатом.";
                                    viewParticipantDublication.SetColumnError(viewParticipantDublication.Columns["ActionType"], e.ErrorText);
                                    e.Valid = false;
                                }
                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Проверка на уникальность порядка объединения 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool ChechUnique(ParticipantDublicationItemBase item)
        {
            for (int i = 0; i < viewParticipantDublication.RowCount; i++)
            {
                if (!viewParticipantDublication.IsValidRowHandle(i)) continue;
                var row = viewParticipantDublication.GetRow(i) as ParticipantDublicationItemExt;
                if (row.DublicateValue == item.DublicateValue && row.ParticipantID != item.ParticipantID)
                {
                    if (item.ActionType == row.ActionType)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Any change of order marks the row IsDuty, which GetItemChages requires before it sends
        /// the row to the merge. Refresh then repaints the control.
        /// </summary>
        private void viewParticipantDublication_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "ActionType")
            {
                viewParticipantDublication.SetRowCellValue(e.RowHandle, viewParticipantDublication.Columns["IsDuty"], true);
                Refresh();
            }
        }
        private void viewParticipantDublication_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Sets the grid's exception mode to Ignore when row validation fails, so the grid's
            // own failure handling does not run and only the column error set in ValidateRow marks
            // the row.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Ignore;
        }

        /// <summary>
        /// Runs before the row object takes the new value, so row.ActionType still holds the old
        /// order and e.Value holds the new one. If the main record "1" is cleared, the other
        /// numbered rows of the group are renumbered from 1 in their old order, so 2,3,4 become
        /// 1,2,3. If a blank row becomes "1", they are renumbered from 2, so 1,2,3 become 2,3,4.
        /// Each renumbered row is marked IsDuty.
        /// </summary>
        private void viewParticipantDublication_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var row = viewParticipantDublication.GetRow(e.RowHandle) as ParticipantDublicationItemExt;
            if (row != null)
            {
                if (e.Value != null && row.ActionType == "1" && e.Value.Equals(""))
                {
                    var lowerValueGroup = SetLowerValueGroup(row.DublicateValue, row.ParticipantID);
                    int val = 1;
                    foreach (var item in lowerValueGroup)
                    {
                        viewParticipantDublication.SetRowCellValue(item.Key, viewParticipantDublication.Columns["ActionType"], val);
                        viewParticipantDublication.SetRowCellValue(item.Key, viewParticipantDublication.Columns["IsDuty"], true);
                        val++;
                    }
                }
                if (e.Value != null && row.ActionType == "" && e.Value.Equals("1"))
                {
                    var lowerValueGroup = SetLowerValueGroup(row.DublicateValue, row.ParticipantID);
                    int val = 1;
                    foreach (var item in lowerValueGroup)
                    {
                        val++;
                        viewParticipantDublication.SetRowCellValue(item.Key, viewParticipantDublication.Columns["ActionType"], val);
                        viewParticipantDublication.SetRowCellValue(item.Key, viewParticipantDublication.Columns["IsDuty"], true);
                    }
                }                
            }
        }
        /// <summary>
        /// Сдвиг по приоритетам назад 
        /// 1,2,3,4,5 - убрали 2 получили 1,3,4,5 
        /// после пересчета имеем 1,2,3,4
        /// </summary>
        /// <param name="DublicateValue"></param>
        /// <param name="ExceptRow"></param>
        /// <returns></returns>
        Dictionary<int, int> SetLowerValueGroup(string DublicateValue, Guid ExceptRow)
        {
            Dictionary<int, int> groupValue = new Dictionary<int, int>();
            for (int i = 0; i < viewParticipantDublication.RowCount; i++)
            {
                if (!viewParticipantDublication.IsValidRowHandle(i)) continue;
                var row = viewParticipantDublication.GetRow(i) as ParticipantDublicationItemExt;
                if (row.DublicateValue == DublicateValue)
                {
                    if (row.ParticipantID != ExceptRow)
                    {
                        int intActionType;
                        if (Int32.TryParse(row.ActionType, out intActionType))
                        {
                            groupValue.Add(i, intActionType);
                        }
                    }
                }
            }
            return groupValue.OrderBy(x => x.Value).ToDictionary(y => y.Key, y => y.Value);
        }



        /// <summary>
        /// Escape is marked as handled so the grid does not act on it; every key then calls
        /// ValidateEditor, which commits the editor's value and starts validation.
        /// </summary>
        private void viewParticipantDublication_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                e.Handled = true;
            viewParticipantDublication.ValidateEditor();
        }

        /// <summary>
        /// A ranking choice is required because its index selects the ordering in
        /// RangeOrderFactory. The work runs on a new thread so the form stays responsive while each
        /// change is marshalled back to the UI.
        /// </summary>
        private void bt_Concat_Click(object sender, EventArgs e)
        {
            if (cb_Range.SelectedIndex < 0)
            {
                XtraMessageBox.Show(this, "Не выбран параметр ранжирования");
                return;
            }
            viewParticipantDublication.ExpandAllGroups();
            var thr = new Thread(TheadRange);
            thr.Start();
        }

        /// <summary>
        /// Runs on a worker thread. It first clears every non-empty order, then gets the ranked
        /// rows from RangeOrderFactory, keyed by row handle. It numbers each run of equal
        /// DublicateValue from 1 and skips rows that appear more than once in the result. It
        /// finally shows a message and hides the progress bar.
        /// </summary>
        void TheadRange(object state)
        {
            // RowCount and cell values are read through OnUi on each pass because control
            // properties must be read on the UI thread.
            for (int i = 0; i < OnUi(() => this.viewParticipantDublication.RowCount); i++)
            {
                EventHandler del = (a, b) =>
                    {
                        viewParticipantDublication.SetRowCellValue(i, viewParticipantDublication.Columns["ActionType"], "");
                    };
                if ((string)OnUi(() => viewParticipantDublication.GetRowCellValue(i, viewParticipantDublication.Columns["ActionType"])) != string.Empty)
                    Invoke(del);
            }
            var dic = OnUi(() => RangeOrderFactory.Range(cb_Range.SelectedIndex, viewParticipantDublication));
            string DublicateValue = null;
            int index = 0;
            // Keeps only values that occur once in the dictionary; the query is lazy, so it is
            // evaluated again by each Contains call below.
            var onlyItem = dic.GroupBy(x => x.Value).Where(x=>x.Count()==1).Select(x=>x.Key);
            int step = 0;
            foreach (var i in dic)
            {
                step++;
                if (!onlyItem.Contains(i.Value)) continue;
                // A new key restarts the count, so rows of one group are numbered as a single run
                // only while they come one after another in dic.
                if (DublicateValue != i.Value.DublicateValue)
                {
                    index = 0;
                    DublicateValue = i.Value.DublicateValue;
                }

                index++;
                // The first row of a run always gets 1. A later row whose participant has blanks
                // or a seat is skipped and the counter steps back, so the next eligible row takes
                // the number. Example: A, B, C with B locked gives A=1 and C=2.
                if (index != 1)
                {
                    var row = OnUi(() => viewParticipantDublication.GetRow(i.Key)) as ParticipantDublicationItemExt;
                    if (Locker.IsParticipantHasBlanks(row.ParticipantID) || Locker.IsParticipantInSeat(row.ParticipantID))
                    {
                        index = index - 1;
                        continue;
                    }
                }
                EventHandler d = (a, b) =>
                    {
                        // The division is between integers before Ceiling is applied; step 1 of 3
                        // gives 100/3 = 33.
                        ProgressStatus = (int)Math.Ceiling(1.0 * (step * 100 / dic.Count));
                        viewParticipantDublication.SetRowCellValue(i.Key, viewParticipantDublication.Columns["ActionType"], index);
                    };
                Invoke(d);
            }
            EventHandler fin = (a, b) =>
                {
                    XtraMessageBox.Show(this, "Ранжирование выполнено");
                    ProgressStatus = 0;
                };
            Invoke(fin);
        }

        /// <summary>
        /// Runs the read on the UI thread with Control.Invoke and casts the result; the worker
        /// thread blocks until the read is done.
        /// </summary>
        private T OnUi<T>(Func<T> read)
        {
            return (T)Invoke(read);
        }

        /// <summary>
        /// Each write passes through the change handlers, so clearing a main record first renumbers
        /// the rest of its group; those rows are then cleared in turn as the loop reaches them.
        /// </summary>
        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.viewParticipantDublication.RowCount; i++)
            {
                if (!viewParticipantDublication.IsValidRowHandle(i)) continue;
                viewParticipantDublication.SetRowCellValue(i, viewParticipantDublication.Columns["ActionType"], "");
            }
        }
        /// <summary>
        /// Returns only rows that have an integer order and are marked IsDuty. A numbered row the
        /// user never changed is left out, and with no such rows the array is empty.
        /// </summary>
        ParticipantDublicationItemBase[] GetItemChages()
        {
            List <ParticipantDublicationItemBase> list = new List<ParticipantDublicationItemBase>();
            for (int i = 0; i < this.viewParticipantDublication.RowCount; i++)
            {
                if (!viewParticipantDublication.IsValidRowHandle(i)) continue;

                var row = viewParticipantDublication.GetRow(i) as ParticipantDublicationItemExt;
                int outI;
                if (int.TryParse(row.ActionType, out outI))
                    if (row.IsDuty)
                        list.Add(row);
            }
            return list.ToArray();
        }

        /// <summary>
        /// SchoolCode may hold several codes separated by commas. The first one is trimmed,
        /// converted with To&lt;int&gt; and looked up in RbdSchools, and that school's Id is sent
        /// with the participant ID.
        /// </summary>
        private void btParticipantCard_Click(object sender, EventArgs e)
        {
            var row = viewParticipantDublication.GetFocusedRow() as ParticipantDublicationItemExt;
            if (row != null)
            {
                var d = row.SchoolCode.Split(new[] { ',' });
                if (d.Length > 0)
                {
                    var school = RbdSchools.Find(d.First().Trim().To<int>());
                    showParticipantInfoEvent(this, new CustomEventArgsSecondArgument<Guid, Guid>(row.ParticipantID, school.Id));
                }
            }
        }

        private void bt_RemoveMerge_Click(object sender, EventArgs e)
        {
            // Raised with a null sender, unlike the other events of this control.
            if (removeLastMergeEvent != null)
                removeLastMergeEvent(null, e);
        }

        private void bt_merge_Click(object sender, EventArgs e)
        {
            // Sends an array even when it is empty; what to do with no rows is left to the
            // subscribers.
            mergeEvent(this, new CustomEventArgs<ParticipantDublicationItemBase[]>(GetItemChages()));
        }

        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Очищение ресурсов
        /// </summary>
        /// <param name="disposing">="true", если управляемый ресурс должен быть
        /// удален; иначе="false".</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container only on an explicit dispose; the base class
            // handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.bt_RemoveMerge = new DevExpress.XtraEditors.SimpleButton();
            this.btParticipantCard = new DevExpress.XtraEditors.SimpleButton();
            this.bt_merge = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gridParticipantDublication = new DevExpress.XtraGrid.GridControl();
            this.viewParticipantDublication = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ActionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cb_ActionType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.IsLockedString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GroupRow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumentDescColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cb_PriorityOY = new DevExpress.XtraEditors.CheckEdit();
            this.bt_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.bt_Concat = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cb_Range = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cb_MergeParam = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.lb_filter = new DevExpress.XtraEditors.LabelControl();
            this.bt_show = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridParticipantDublication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewParticipantDublication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ActionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PriorityOY.Properties)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Range.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_MergeParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.progressBar);
            this.panelControl1.Controls.Add(this.bt_RemoveMerge);
            this.panelControl1.Controls.Add(this.btParticipantCard);
            this.panelControl1.Controls.Add(this.bt_merge);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 425);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.panelControl1.Size = new System.Drawing.Size(800, 33);
            this.panelControl1.TabIndex = 5;
            // 
            // progressBar
            // 
            this.progressBar.EditValue = "0";
            this.progressBar.Location = new System.Drawing.Point(461, 11);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(320, 10);
            this.progressBar.TabIndex = 82;
            this.progressBar.Visible = false;
            // 
            // bt_RemoveMerge
            // 
            this.bt_RemoveMerge.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_RemoveMerge.Enabled = false;
            this.bt_RemoveMerge.Location = new System.Drawing.Point(253, 2);
            this.bt_RemoveMerge.Name = "bt_RemoveMerge";
            this.bt_RemoveMerge.Padding = new System.Windows.Forms.Padding(5);
            this.bt_RemoveMerge.Size = new System.Drawing.Size(203, 29);
            this.bt_RemoveMerge.TabIndex = 81;
            this.bt_RemoveMerge.Text = "Отменить последнее объединение";
            this.bt_RemoveMerge.Click += new System.EventHandler(this.bt_RemoveMerge_Click);
            // 
            // btParticipantCard
            // 
            this.btParticipantCard.Dock = System.Windows.Forms.DockStyle.Left;
            this.btParticipantCard.Location = new System.Drawing.Point(126, 2);
            this.btParticipantCard.Name = "btParticipantCard";
            this.btParticipantCard.Size = new System.Drawing.Size(127, 29);
            this.btParticipantCard.TabIndex = 80;
            this.btParticipantCard.Text = "Карточка участника";
            this.btParticipantCard.Click += new System.EventHandler(this.btParticipantCard_Click);
            // 
            // bt_merge
            // 
            this.bt_merge.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_merge.Location = new System.Drawing.Point(7, 2);
            this.bt_merge.Margin = new System.Windows.Forms.Padding(0);
            this.bt_merge.Name = "bt_merge";
            this.bt_merge.Padding = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.bt_merge.Size = new System.Drawing.Size(119, 29);
            this.bt_merge.TabIndex = 3;
            this.bt_merge.Text = "Объединить дубли";
            this.bt_merge.Click += new System.EventHandler(this.bt_merge_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panelControl4);
            this.panelControl2.Controls.Add(this.panelControl3);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(800, 425);
            this.panelControl2.TabIndex = 6;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.panel2);
            this.panelControl4.Controls.Add(this.panel1);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 29);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(800, 396);
            this.panelControl4.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridParticipantDublication);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 118);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(800, 278);
            this.panel2.TabIndex = 6;
            // 
            // gridParticipantDublication
            // 
            this.gridParticipantDublication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridParticipantDublication.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridParticipantDublication.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridParticipantDublication.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridParticipantDublication.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridParticipantDublication.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridParticipantDublication.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridParticipantDublication.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridParticipantDublication.Location = new System.Drawing.Point(0, 0);
            this.gridParticipantDublication.MainView = this.viewParticipantDublication;
            this.gridParticipantDublication.Name = "gridParticipantDublication";
            this.gridParticipantDublication.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_ActionType});
            this.gridParticipantDublication.Size = new System.Drawing.Size(800, 278);
            this.gridParticipantDublication.TabIndex = 4;
            this.gridParticipantDublication.UseEmbeddedNavigator = true;
            this.gridParticipantDublication.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewParticipantDublication,
            this.gridView1});

            // 
            // viewParticipantDublication
            // 
            this.viewParticipantDublication.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.viewParticipantDublication.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.viewParticipantDublication.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.viewParticipantDublication.Appearance.EvenRow.Options.UseBackColor = true;
            this.viewParticipantDublication.Appearance.EvenRow.Options.UseBorderColor = true;
            this.viewParticipantDublication.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.viewParticipantDublication.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.viewParticipantDublication.Appearance.OddRow.Options.UseBackColor = true;
            this.viewParticipantDublication.Appearance.OddRow.Options.UseBorderColor = true;
            this.viewParticipantDublication.Appearance.OddRow.Options.UseImage = true;
            this.viewParticipantDublication.Appearance.Row.Options.UseBackColor = true;
            this.viewParticipantDublication.Appearance.Row.Options.UseBorderColor = true;
            this.viewParticipantDublication.Appearance.Row.Options.UseImage = true;
            this.viewParticipantDublication.Appearance.Row.Options.UseTextOptions = true;
            this.viewParticipantDublication.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.viewParticipantDublication.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.viewParticipantDublication.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.viewParticipantDublication.Appearance.RowSeparator.Options.UseBackColor = true;
            this.viewParticipantDublication.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.viewParticipantDublication.ColumnPanelRowHeight = 35;
            this.viewParticipantDublication.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ActionType,
            this.IsLockedString,
            this.GroupRow,
            this.gridColumn2,
            this.gridColumn3,
            this.FIO,
            this.DocumentDescColumn,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8});
            this.viewParticipantDublication.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.viewParticipantDublication.DetailHeight = 50;
            this.viewParticipantDublication.FixedLineWidth = 1;
            this.viewParticipantDublication.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.viewParticipantDublication.GridControl = this.gridParticipantDublication;
            this.viewParticipantDublication.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
            this.viewParticipantDublication.Name = "viewParticipantDublication";
            this.viewParticipantDublication.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.viewParticipantDublication.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.viewParticipantDublication.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.viewParticipantDublication.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.viewParticipantDublication.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.viewParticipantDublication.OptionsMenu.EnableFooterMenu = false;
            this.viewParticipantDublication.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewParticipantDublication.OptionsView.AllowHtmlDrawHeaders = true;
            this.viewParticipantDublication.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.viewParticipantDublication.OptionsView.EnableAppearanceEvenRow = true;
            this.viewParticipantDublication.OptionsView.EnableAppearanceOddRow = true;
            this.viewParticipantDublication.OptionsView.ShowGroupPanel = false;
            this.viewParticipantDublication.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.viewParticipantDublication_FocusedRowChanged);
            this.viewParticipantDublication.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.viewParticipantDublication_RowClick);
            this.viewParticipantDublication.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.viewParticipantDublication_CellValueChanged);
            this.viewParticipantDublication.KeyDown += new System.Windows.Forms.KeyEventHandler(this.viewParticipantDublication_KeyDown);
            this.viewParticipantDublication.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.viewParticipantDublication_CellValueChanging);
            this.viewParticipantDublication.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.viewParticipantDublication_InvalidRowException);
            this.viewParticipantDublication.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.viewParticipantDublication_ValidateRow);
            // 
            // ActionType
            // 
            this.ActionType.AppearanceHeader.Options.UseTextOptions = true;
            this.ActionType.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.ActionType.Caption = "Объединить";
            this.ActionType.ColumnEdit = this.cb_ActionType;
            this.ActionType.FieldName = "ActionType";
            this.ActionType.Name = "ActionType";            
            this.ActionType.OptionsColumn.AllowEdit = false;
            this.ActionType.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.ActionType.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.ActionType.Visible = true;
            this.ActionType.VisibleIndex = 0;
            this.ActionType.Width = 52;
            // 
            // cb_ActionType
            // 
            this.cb_ActionType.AutoHeight = false;
            this.cb_ActionType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_ActionType.Name = "cb_ActionType";
            this.cb_ActionType.ValidateOnEnterKey = true;
            this.cb_ActionType.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cb_ActionType_EditValueChanging);
            // 
            // IsLockedString
            // 
            this.IsLockedString.AppearanceHeader.Options.UseTextOptions = true;
            this.IsLockedString.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.IsLockedString.Caption = "Бланк\\ Рассадка";
            this.IsLockedString.FieldName = "IsLockedString";
            this.IsLockedString.Name = "IsLockedString";
            this.IsLockedString.OptionsColumn.AllowEdit = false;
            this.IsLockedString.Visible = true;
            this.IsLockedString.VisibleIndex = 1;
            this.IsLockedString.Width = 97;
            // 
            // GroupRow
            // 
            this.GroupRow.Caption = "Объединение по:";
            this.GroupRow.FieldName = "DublicateValue";
            this.GroupRow.Name = "GroupRow";
            this.GroupRow.OptionsColumn.AllowEdit = false;
            this.GroupRow.Visible = true;
            this.GroupRow.VisibleIndex = 10;
            this.GroupRow.Width = 53;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridColumn2.Caption = "Код МСУ";
            this.gridColumn2.FieldName = "GovernmentCode";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 3;
            this.gridColumn2.Width = 46;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridColumn3.Caption = "Код ОО";
            this.gridColumn3.FieldName = "SchoolCode";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 5;
            this.gridColumn3.Width = 46;
            // 
            // FIO
            // 
            this.FIO.AppearanceHeader.Options.UseTextOptions = true;
            this.FIO.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.FIO.Caption = "ФИО";
            this.FIO.FieldName = "FIO";
            this.FIO.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FIO.Name = "FIO";
            this.FIO.OptionsColumn.AllowEdit = false;
            this.FIO.SummaryItem.DisplayFormat = "Кол-во экспертов: {0}";
            this.FIO.SummaryItem.FieldName = "ParticipantCode";
            this.FIO.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.FIO.Visible = true;
            this.FIO.VisibleIndex = 2;
            this.FIO.Width = 141;
            // 
            // DocumentDescColumn
            // 
            this.DocumentDescColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.DocumentDescColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.DocumentDescColumn.Caption = "Серия № документа";
            this.DocumentDescColumn.FieldName = "DocumentDesc";
            this.DocumentDescColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.DocumentDescColumn.Name = "DocumentDescColumn";
            this.DocumentDescColumn.OptionsColumn.AllowEdit = false;
            this.DocumentDescColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.DocumentDescColumn.Visible = true;
            this.DocumentDescColumn.VisibleIndex = 4;
            this.DocumentDescColumn.Width = 139;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridColumn4.Caption = "Дата рождения";
            this.gridColumn4.DisplayFormat.FormatString = "d";
            this.gridColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn4.FieldName = "BirthDay";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 6;
            this.gridColumn4.Width = 46;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridColumn5.Caption = "Дата регистрации";
            this.gridColumn5.DisplayFormat.FormatString = "d";
            this.gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn5.FieldName = "RegistrationDate";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 7;
            this.gridColumn5.Width = 46;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridColumn6.Caption = "Экзамен (Зарегистрирован\\ Назначен)";
            this.gridColumn6.FieldName = "ExamRegistry";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 8;
            this.gridColumn6.Width = 48;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridColumn7.Caption = "Есть дубли";
            this.gridColumn7.FieldName = "DublicationCount";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 9;
            this.gridColumn7.Width = 65;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "gridColumn8";
            this.gridColumn8.FieldName = "IsDuty";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridParticipantDublication;
            this.gridView1.Name = "gridView1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.xtraTabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 118);
            this.panel1.TabIndex = 5;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(800, 118);
            this.xtraTabControl1.TabIndex = 3;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.labelControl3);
            this.xtraTabPage1.Controls.Add(this.cb_PriorityOY);
            this.xtraTabPage1.Controls.Add(this.bt_Cancel);
            this.xtraTabPage1.Controls.Add(this.bt_Concat);
            this.xtraTabPage1.Controls.Add(this.groupBox5);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(791, 87);
            this.xtraTabPage1.Text = "Объединение дубликатов";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(429, 46);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(145, 39);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "ОО регистрации основной \r\nзаписи определять с учётом \r\nОО регистрации дублей";
            // 
            // cb_PriorityOY
            // 
            this.cb_PriorityOY.Location = new System.Drawing.Point(404, 51);
            this.cb_PriorityOY.Name = "cb_PriorityOY";
            this.cb_PriorityOY.Properties.Caption = "";
            this.cb_PriorityOY.Size = new System.Drawing.Size(19, 19);
            this.cb_PriorityOY.TabIndex = 5;
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.Appearance.Options.UseTextOptions = true;
            this.bt_Cancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bt_Cancel.Location = new System.Drawing.Point(497, 9);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(88, 35);
            this.bt_Cancel.TabIndex = 4;
            this.bt_Cancel.Text = "Отменить выделение";
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // bt_Concat
            // 
            this.bt_Concat.Appearance.Options.UseTextOptions = true;
            this.bt_Concat.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bt_Concat.Location = new System.Drawing.Point(403, 9);
            this.bt_Concat.Name = "bt_Concat";
            this.bt_Concat.Size = new System.Drawing.Size(88, 35);
            this.bt_Concat.TabIndex = 3;
            this.bt_Concat.Text = "Выполнить ранжирование";
            this.bt_Concat.Click += new System.EventHandler(this.bt_Concat_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.labelControl2);
            this.groupBox5.Controls.Add(this.labelControl1);
            this.groupBox5.Controls.Add(this.cb_Range);
            this.groupBox5.Controls.Add(this.cb_MergeParam);
            this.groupBox5.Location = new System.Drawing.Point(3, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(394, 84);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Параметры обработки дублей";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(15, 51);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(68, 26);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "Параметры\r\nобъединения";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 19);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(74, 26);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Порядок\r\nранжирования";
            // 
            // cb_Range
            // 
            this.cb_Range.EditValue = "По увеличению даты регистрации";
            this.cb_Range.Location = new System.Drawing.Point(95, 19);
            this.cb_Range.Name = "cb_Range";
            this.cb_Range.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Range.Properties.Items.AddRange(new object[] {
            "По увеличению даты регистрации",
            "По уменьшению даты регистрации",
            "По уменьшению количества дублей",
            "По уменьшению количества экзаменов",
            "По уменьшению количества назначений на экзамен"});
            this.cb_Range.Size = new System.Drawing.Size(293, 20);
            this.cb_Range.TabIndex = 3;
            // 
            // cb_MergeParam
            // 
            this.cb_MergeParam.EditValue = "Объединять пункты регистрации";
            this.cb_MergeParam.Location = new System.Drawing.Point(95, 53);
            this.cb_MergeParam.Name = "cb_MergeParam";
            this.cb_MergeParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_MergeParam.Properties.Items.AddRange(new object[] {
            "Объединять пункты регистрации",
            "Объединять пункты регистрации и экзамены",
            "Объединять все данные"});
            this.cb_MergeParam.ShowToolTips = false;
            this.cb_MergeParam.Size = new System.Drawing.Size(293, 20);
            this.cb_MergeParam.TabIndex = 2;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.lb_filter);
            this.panelControl3.Controls.Add(this.bt_show);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(2);
            this.panelControl3.Size = new System.Drawing.Size(800, 29);
            this.panelControl3.TabIndex = 1;
            // 
            // lb_filter
            // 
            this.lb_filter.Location = new System.Drawing.Point(228, 7);
            this.lb_filter.Name = "lb_filter";
            this.lb_filter.Size = new System.Drawing.Size(86, 13);
            this.lb_filter.TabIndex = 5;
            this.lb_filter.Text = "Фильтр не задан";
            this.lb_filter.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            // 
            // bt_show
            // 
            this.bt_show.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_show.Location = new System.Drawing.Point(2, 2);
            this.bt_show.Margin = new System.Windows.Forms.Padding(9);
            this.bt_show.Name = "bt_show";
            this.bt_show.Size = new System.Drawing.Size(214, 25);
            this.bt_show.TabIndex = 0;
            this.bt_show.Text = "Изменить параметры фильтра";
            this.bt_show.Click += new System.EventHandler(this.bt_show_Click);
            // 
            // ParticipantDublicationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "ParticipantDublicationControl";
            this.Size = new System.Drawing.Size(800, 458);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridParticipantDublication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewParticipantDublication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ActionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PriorityOY.Properties)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Range.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_MergeParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton bt_merge;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraGrid.GridControl gridParticipantDublication;
        private DevExpress.XtraGrid.Views.Grid.GridView viewParticipantDublication;
        /// <summary>
        /// Editor shared by all ActionType cells; SetRepositoryPriority refills its items on each
        /// focus change.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cb_ActionType;
        /// <summary>
        /// Bound to DublicateValue, the field that DataBind groups the view on.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn GroupRow;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn FIO;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentDescColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.SimpleButton bt_Cancel;
        private DevExpress.XtraEditors.SimpleButton bt_Concat;
        private System.Windows.Forms.GroupBox groupBox5;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton bt_show;
        private DevExpress.XtraGrid.Columns.GridColumn ActionType;
        /// <summary>
        /// Bound to IsDuty and never made visible; the change handlers use it only as the column
        /// that SetRowCellValue writes to.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraEditors.ComboBoxEdit cb_MergeParam;
        /// <summary>
        /// Its selected index goes to RangeOrderFactory.Range, and bt_Concat_Click rejects a
        /// negative index.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cb_Range;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btParticipantCard;
        private DevExpress.XtraEditors.LabelControl lb_filter;
        private DevExpress.XtraEditors.SimpleButton bt_RemoveMerge;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit cb_PriorityOY;
        private DevExpress.XtraGrid.Columns.GridColumn IsLockedString;

        /// <summary>
        /// Forwards IView.Enabled to the control's own Enabled property.
        /// </summary>
        bool IView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        /// <summary>
        /// Forwards IView.Load subscriptions to the control's Load event, so the presenter hears
        /// the same load that OnLoad raises.
        /// </summary>
        event EventHandler IView.Load
        {
            add { this.Load += value; }
            remove { this.Load -= value; }
        }

        #endregion
    }
}
