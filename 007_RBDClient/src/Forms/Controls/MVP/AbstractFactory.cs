/*
 * Base for paged data sources behind a pager grid. Get(pager) works out how many records the
 * current page holds, asks the subclass for a sort object, calls the subclass's protected Get, and
 * copies the RecordCount that Get set back into the pager. Subclasses must set RecordCount inside
 * their Get for the pager to show the right total.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Forms.FormCommon;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.MVP
{
    public abstract class AbstractFactory<T>
    {
        public event EventHandler<CustomEventArgs<string>> EmptyResult = delegate { };

        public Guid? Government { get; set; }
        public Guid? Area { get; set; }
        public Guid? Yo { get; set; }
        public int? Region { get; set; }
        public int RecordCount { get; protected set; }
        public bool DeletedOnly { get; protected set; }
        public Guid[] Prepare { get; set; }
        protected SqlSortObject SortObject { get; set; }

        protected abstract SqlSortObject SortString(PagerController pager);
        protected abstract IEnumerable<T> Get(int pageSize, int currentPage, int recordOnPage);

        public IEnumerable<T> Get(PagerController pager)
        {
            // Page number zero takes a full PageSize. Any other page takes LastPageRecord minus
            // FirstPageRecord, so 41 and 50 give 9.
            var recordOnPage = pager.PageNumber == 0 ? pager.PageSize : pager.LastPageRecord - pager.FirstPageRecord;

            // SortObject is set before the subclass Get runs, so its query can use it.
            SortObject = SortString(pager);

            var data = Get(pager.PageSize, pager.PageNumber, recordOnPage);

            pager.Count = RecordCount;

            return data;
        }

        protected void RaiseEventEmptyResult()
        {
            EmptyResult(this, new CustomEventArgs<string>("Поиск не дал результатов"));
        }
    }
}
