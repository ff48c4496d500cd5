/*
 * Loads the journal of stuff orders through StuffOrderListQuery, filtered by exam, status and
 * technology. All matching rows come back at once, and RecordCount is set to their count.
 */
using System.Collections.Generic;
using DevExpress.Data;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.MVP.StuffOrderExecutor
{
    /// <summary>
    /// Выборка журнала заявок на тиражирование по отбору журнала (экзамены, статусы, технологии);
    /// пустой отбор не ограничивает выборку.
    /// </summary>
    public class StuffOrderStandartExecutor : AbstractFactory<StuffOrderListEntity>
    {
        public int[] ExamGlobalIds { get; set; }
        public OrderStatusCode[] OrderStatusCodes { get; set; }
        public int[] TechnologyCodes { get; set; }

        protected override SqlSortObject SortString(PagerController pager)
        {
            // The sort order is fixed as ascending and does not depend on the pager.
            return new SqlSortObject(ColumnSortOrder.Ascending);
        }

        protected override IEnumerable<StuffOrderListEntity> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // The paging arguments are not passed to the query, so each call loads every matching
            // row; null filters become empty arrays.
            var data = new StuffOrderListQuery
                {
                    ExamGlobalIds = ExamGlobalIds ?? new int[0],
                    OrderStatusCodes = OrderStatusCodes ?? new OrderStatusCode[0],
                    TechnologyCodes = TechnologyCodes ?? new int[0]
                }.Execute();
            RecordCount = data.Length;
            return data;
        }
    }
}
