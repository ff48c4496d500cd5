/*
 * Tracks the paging and sort state of a list view: the page size, the total record count, the
 * current zero-based page and the sort column and direction. Every page change goes through
 * SetPageNumber, which ignores out-of-range numbers and raises OnPageChanged for each accepted
 * one, even if the page is unchanged. Sort raises the same event, so one subscriber can reload the
 * data for both. Before LastPage, IsLastPage or any page navigation is used, PageSize must be
 * non-zero, so a default-constructed instance needs Setup or SetPageSize first.
 */
using System;
using DevExpress.Data;

namespace RBD.Client.Forms.FormCommon
{
    public class PagerController : IPager
    {
        private int _pageNumber;
        public event EventHandler OnPageChanged;

        public string ColumnName { get; set; }
        public ColumnSortOrder SortOrder { get; set; }

        public PagerController()
        {
            SortOrder = ColumnSortOrder.Ascending;
        }

        public PagerController(IPager pager)
        {
            Init(pager);
        }

        /// <summary>
        /// PageSize and Count are copied before PageNumber because the PageNumber setter checks the
        /// value against LastPage, which is computed from them.
        /// </summary>
        private void Init(IPager pager)
        {
            PageSize = pager.PageSize;
            SortOrder = pager.SortOrder;
            Count = pager.Count;
            PageNumber = pager.PageNumber;
            ColumnName = pager.ColumnName;
        }

        /// <summary>
        /// Count is set equal to the page size until the caller assigns the real total, so
        /// OnlyOnePage is true at first.
        /// </summary>
        public void Setup(int pageSize)
        {
            PageSize = Count = pageSize;
        }

        public int PageSize { get; private set; }

        public int Count { get; set; }

        public int PageNumber
        {
            get { return _pageNumber; }
            set { SetPageNumber(value); }
        }

        /// <summary>
        /// Zero-based index of the first record on the current page, for example page 2 with size
        /// 10 gives 20.
        /// </summary>
        public int FirstPageRecord
        {
            get { return PageNumber*PageSize; }
        }

        /// <summary>
        /// Exclusive end index, capped at Count: page 2, size 10 and Count 25 give min(30, 25) =
        /// 25.
        /// </summary>
        public int LastPageRecord
        {
            get { return Math.Min(FirstPageRecord + PageSize, Count); }
        }

        public bool OnlyOnePage
        {
            get { return Count <= PageSize; }
        }

        /// <summary>
        /// With Count 25 and PageSize 10 this is 24/10 = 2. With Count 0, integer division
        /// truncates -1/10 to 0, so page 0 stays valid for an empty list.
        /// </summary>
        private int LastPage
        {
            get { return ((Count - 1)/PageSize); }
        }

        private void SetPageNumber(int number)
        {
            if(number < 0 || number > LastPage)
                return;

            _pageNumber = number;
            if (OnPageChanged != null) OnPageChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// At the last page the increment is out of range and is ignored, so no event is raised;
        /// GotoPrevious behaves the same way at page 0.
        /// </summary>
        public void GotoNext()
        {
            PageNumber ++;
        }

        public void GotoPrevious()
        {
            PageNumber --;
        }

        public void GotoFirstPage()
        {
            PageNumber = 0;
        }

        public void GotoLastPage()
        {
            PageNumber = LastPage;
        }

        public void SetPageSize(int size)
        {
            PageSize = size;
            GotoFirstPage();
        }

        public bool IsFirstPage
        {
            get { return PageNumber == 0; }
        }

        public bool IsLastPage
        {
            get { return PageNumber == LastPage; }
        }

        /// <summary>
        /// The event fires only if the column or the direction actually changes, and the current
        /// page number is left as it is.
        /// </summary>
        public void Sort(string columnName, ColumnSortOrder order)
        {
            if (ColumnName != columnName || SortOrder != order)
            {
                ColumnName = columnName;
                SortOrder = order;
                if (OnPageChanged != null) OnPageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Re-applies the current page to raise OnPageChanged again. If Count has shrunk so that
        /// the stored page is now past LastPage, the value is rejected and no event fires.
        /// </summary>
        public void Refresh()
        {
            SetPageNumber(_pageNumber);
        }
    }
}
