/*
 * Feeds wave orders to the paged-list base by running a WaveOrderListQuery filtered on the two
 * properties, which must be set before the base calls Get.
 */
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Forms.FormCommon;
using System.Collections.Generic;
using DevExpress.Data;

namespace RBD.Client.Forms.Controls.MVP
{
    public class WaveOrderListExecutor : AbstractFactory<WaveOrderEntity>
    {
        public OrderStatusCode[] OrderStatusCodes { get; set; }
        public int? WaveCode { get; set; }

        /// <summary>
        /// Always ascending; the pager is not read.
        /// </summary>
        protected override SqlSortObject SortString(PagerController pager)
        {
            return new SqlSortObject(ColumnSortOrder.Ascending);
        }

        protected override IEnumerable<WaveOrderEntity> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // Only the status codes and wave code reach the query; the paging arguments are not
            // passed on.
            var query = new WaveOrderListQuery
            {
                OrderStatusCodes = OrderStatusCodes,
                WaveCode = WaveCode
            };
            
            return query.Execute();
        }
    }
}
