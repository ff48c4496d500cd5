/*
 * Counts orders per status code, one query over wave orders and one over region query groups. Each
 * maps its rows to OrderCountItem with the status as a raw int. A status that has no orders
 * produces no row.
 */
namespace RBD.Client.Domain.StuffOrder.Queries
{
    using NHibernate;
    using RBD.Client.Domain.QueryObject;

    public class WaveQueriesOrderCounts : QueryObjectBase<OrderCountItem>
    {
        protected override string GetQuery()
        {
            return "SELECT OrderStatusCode, COUNT(*) as OrderCount FROM scp_WaveQueries GROUP BY OrderStatusCode";
        }
    }

    public class StuffOrderCounts : QueryObjectBase<OrderCountItem>
    {
        protected override string GetQuery()
        {
            return "SELECT OrderStatusCode, COUNT(*) as OrderCount FROM scp_RegionQueryGroups GROUP BY OrderStatusCode";
        }
    }

    public class OrderCountItem
    {
        public int OrderStatusCode { get; set; }
        public int OrderCount { get; set; }
    }
}
