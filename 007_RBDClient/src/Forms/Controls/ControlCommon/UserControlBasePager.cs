/*
 * A grid control that pages its data: the grid's embedded navigator is pointed at a proxy whose
 * position and record count come from PagerController. Its button clicks are turned into
 * OnPageChange events, so a subscriber can load another page instead of the grid moving between
 * its own rows. Sorting on the grid's first sort column goes to Pager.Sort, and the toolbar
 * page-size action is forwarded as OnPagerSizeChange. A "PagerCount" total summary shows
 * Pager.Count. After a page is loaded, RefreshPagerInfo must be called to push the pager state to
 * the navigator and to recompute which buttons are enabled; adding or deleting a row adjusts the
 * counts directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using RBD.Client.Common;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.EventArgs;


namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Базовый элемент управления, не только отображает табличные данные, но и позволяет выполнять манипуляции с ними,
    /// а так же включает контрол Pager, обеспечивающий вывод конкретного количества данных
    /// </summary>
    public partial class UserControlBasePager : UserControlSbor, IPageControl
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public UserControlBasePager()
        {
            InitializeComponent();

            Load += UserControlBasePager_Load;
            Pager = new PagerController();
        }

        /// <summary>
        /// Класс-контроллер, предназначенный для отображения данных постранично
        /// </summary>
        public  PagerController Pager { get; private set; }

        private void UserControlBasePager_Load(object sender, EventArgs e)
        {
            // Everything is wired only when a grid exists. The grid's initial sort is copied into
            // Pager first, so pager requests start with the same column and order the grid shows.
            if (HasGrid)
            {
                if (GridViewControl.SortInfo.Count > 0)
                {
                    GridColumnSortInfo sortInfo = GridViewControl.SortInfo[0];
                    Pager.ColumnName = sortInfo.Column.Name;
                    Pager.SortOrder = sortInfo.SortOrder;
                }
                // The proxy becomes the navigator's target, so the position and record count it
                // shows are the values set through FirstRecord and LastRecord, not the grid's own
                // row count.
                GridControl.EmbeddedNavigator.NavigatableControl = new NavigatableProxy();
                GridControl.EmbeddedNavigator.ButtonClick += gridControl1_EmbeddedNavigator_ButtonClick;
                GridViewControl.CustomSummaryCalculate += UserControlBasePager_CustomSummaryCalculate;
                GridController.OnRowChanged += (s, arg) => SetupVisibilityNavigationButtons();
                GridViewControl.StartSorting += GridViewStartSorting;
            }
        }

        private void UserControlBasePager_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            // At the Finalize stage of a total summary, a summary item with FieldName "PagerCount"
            // shows the pager's total count instead of the value computed from the rows on this
            // page.
            if (e.SummaryProcess == CustomSummaryProcess.Finalize && e.IsTotalSummary)
            {
                var item = e.Item as GridColumnSummaryItem;
                if (item != null && item.FieldName == "PagerCount")
                {
                    e.TotalValue = Pager.Count;
                    e.TotalValueReady = true;
                }
            }
        }


        /// <summary>
        /// Событие на изменение размера страницы, являяется проксирующим для обрабатывающего действия на TopToolbar 
        /// </summary>
        public event EventHandler<CustomEventArgs<int>> OnPagerSizeChange;

        /// <summary>
        /// Подписывание обработчиков
        /// </summary>
        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            Toolbar.SetAction(ContentToolbarActions.PagerPageSizeChanged, toolbar_ToolbarPaging);
        }

        private void toolbar_ToolbarPaging(object sender, EventArgs e)
        {
            // The event is raised only for a positive page size and only when it has a subscriber.
            if ((Toolbar.PageSize > 0) && (OnPagerSizeChange != null))
            {
                OnPagerSizeChange(this, new CustomEventArgs<int>(Toolbar.PageSize));
            }
        }



        /// <summary>
        /// Проитерировать на ряд таблицы вниз
        /// </summary>
        /// <returns></returns>
        public bool SelectNextRow()
        {
            return GridController.SelectNextRow();
        }

        /// <summary>
        /// Проитерировать на ряд таблицы вверх
        /// </summary>
        /// <returns></returns>
        public bool SelectPrevRow()
        {
            return GridController.SelectPrevRow();
        }

        private void UseNavigator(bool use)
        {
            GridControl.UseEmbeddedNavigator = use;
        }

        /// <summary>
        /// Событие для обработки смены страницы в объекте пагинации
        /// </summary>
        public event EventHandler<CustomEventArgs<NavigatorButtonType>> OnPageChange;

        private void gridControl1_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (OnPageChange != null)
            {
                // The navigator is disabled while subscribers handle the page change. e.Handled
                // then stops the navigator's default action, but only when a subscriber exists;
                // otherwise the click goes to the proxy as usual.
                GridControl.EmbeddedNavigator.Enabled = false;
                OnPageChange(this, new CustomEventArgs<NavigatorButtonType>(e.Button.ButtonType));
                GridControl.EmbeddedNavigator.Enabled = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reads and writes the proxy's RecordCount. The getter returns 0 when the navigatable
        /// control is not a NavigatableProxy, and the setter refreshes the navigator even in that
        /// case.
        /// </summary>
        private int LastRecord
        {
            get { return GetLastRecord(); }
            set { SetLastRecord(value); }
        }

        private int GetLastRecord()
        {
            var proxy = GridControl.EmbeddedNavigator.NavigatableControl as NavigatableProxy;
            return proxy != null ? proxy.RecordCount : 0;
        }

        private void SetLastRecord(int lastRecord)
        {
            var proxy = GridControl.EmbeddedNavigator.NavigatableControl as NavigatableProxy;
            if (proxy != null)
            {
                proxy.RecordCount = lastRecord;
            }
            GridControl.EmbeddedNavigator.Refresh();
        }

        private int FirstRecord
        {
            set { SetFirstRecord(value); }
        }

        private void SetFirstRecord(int firstRecord)
        {
            var proxy = GridControl.EmbeddedNavigator.NavigatableControl as NavigatableProxy;
            if (proxy != null)
            {
                proxy.Position = firstRecord;
            }
            GridControl.EmbeddedNavigator.Refresh();
        }

        /// <summary>
        /// Добавляет новою строку данных (строку таблицы)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="row"></param>
        public override void AddNewRow<T>(T row)
        {
            // After the base insert, Pager.Count and the navigator's record count each grow by
            // one. The summary is then recomputed so that "PagerCount" shows the new total.
            base.AddNewRow(row);
            Pager.Count++;
            LastRecord++;
            GridViewControl.UpdateSummary();
        }

        /// <summary>
        /// Удаляет строку данных, определенную фокусом (строку таблицы)
        /// </summary>
        public override void DeleteFocusedRow()
        {
            // This mirrors AddNewRow: both counts drop by one and the summary is refreshed.
            base.DeleteFocusedRow();
            Pager.Count--;
            LastRecord--;
            GridViewControl.UpdateSummary();
        }

        private int RecordNumber
        {
            // A one-based number for the focused row on the current page; row handle 0 gives 1.
            get { return GridViewControl.FocusedRowHandle + 1; }
        }

        private void SetupVisibilityNavigationButtons()
        {
            ControlNavigatorButtons buttons = GridControl.EmbeddedNavigator.Buttons;
            // Prev stays enabled on the first page unless the first row is focused. Example: first
            // page with row handle 0 gives RecordNumber 1, so Prev is disabled.
            buttons.Prev.Enabled = !Pager.IsFirstPage || (RecordNumber != 1);
            buttons.PrevPage.Enabled = !Pager.IsFirstPage;
            buttons.First.Enabled = !Pager.IsFirstPage;
            // Next is disabled when the page offset plus the focused row number equals the total.
            // Example: FirstPageRecord 20, row handle 9 (RecordNumber 10) and Count 30 give 30, so
            // Next is disabled.
            buttons.Next.Enabled = Pager.FirstPageRecord + RecordNumber != Pager.Count;
            buttons.NextPage.Enabled = !Pager.IsLastPage;
            buttons.Last.Enabled = !Pager.IsLastPage;
        }

        /// <summary>
        /// Обновляет информацию об текущей странице, включающей количество записей, повторная подгрузка данных
        /// </summary>
        public void RefreshPagerInfo()
        {
            // The summary is refreshed first, then the proxy's position and record count, before
            // the button states are computed. The navigator is hidden when everything fits on one
            // page.
            GridViewControl.UpdateSummary();
            FirstRecord = Pager.FirstPageRecord;
            LastRecord = Pager.LastPageRecord;
            UseNavigator(!Pager.OnlyOnePage);
            SetupVisibilityNavigationButtons();
        }

        protected void GridViewStartSorting(object sender, EventArgs e)
        {
            if (HasGrid)
            {
                // The handler is detached while Pager.Sort runs and attached again afterwards, so
                // a StartSorting raised during that call does not re-enter this handler.
                GridViewControl.StartSorting -= GridViewStartSorting;
                if (GridViewControl.SortInfo.Count > 0)
                {
                    GridColumnSortInfo sortInfo = GridViewControl.SortInfo[0];
                    Pager.Sort(sortInfo.Column.Name, sortInfo.SortOrder);
                }
                GridViewControl.StartSorting += GridViewStartSorting;
            }
        }
    }
}
