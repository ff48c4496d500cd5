/*
 * Returns the largest Quantity2 among exam queries of region query groups for one exam and
 * technology code, limited to order type 1, query type 1 and order status other than 101.
 */
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.StuffOrder.Queries
{
    public class StuffOrderCommonOrderQuantity : ScalarQueryObjectBase<int>
    {
        public StuffOrderCommonOrderQuantity(int examGlobalId, int technologyCode)
        {
            ExamGlobalId = examGlobalId;
            TechnologyCode = technologyCode;
        }

        protected override string GetQuery()
        {
            // When no group matches, MAX returns SQL NULL rather than 0; converting that to int is
            // left to ScalarQueryObjectBase.
            return @"SELECT MAX(e.Quantity2)
                    FROM scp_RegionQueryGroups g
                    JOIN scp_ExamQueries e ON e.RegionQueryGroupID = g.RegionQueryGroupID
                    WHERE g.ExamGlobalID = :ExamGlobalId
	                    AND g.OrderTypeCode = 1
	                    AND g.RegionQueryType = 1
	                    AND g.TechnologyCode = :TechnologyCode
	                    AND g.OrderStatusCode != 101";
        }

        [Parameter]
        public int ExamGlobalId { get; private set; }

        [Parameter]
        public int TechnologyCode { get; private set; }
    }
}
