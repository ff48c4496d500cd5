/*
 * Gives one row per order group of an exam, leaving out groups whose OrderStatusCode is 101. Each
 * row carries the group's technology, pack volumes and status, along with the summed part-one and
 * part-two quantities of its exam queries.
 */
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.StuffOrder.Entities;

namespace RBD.Client.Domain.StuffOrder.Queries
{
    /// <summary>
    /// Запрос для получения количества участников
    /// </summary>
    public class StuffOrderTotalsQuery : QueryObjectBase<StuffOrderTotalsEntity>
    {
        private int _examGlobalId;

        public StuffOrderTotalsQuery(int examGlobalId)
        {
            ExamGlobalId = examGlobalId;
        }

        protected override string GetQuery()
        {
            // Each sum runs over scp_ExamQueries by RegionQueryGroupID, which AddDetail in
            // ScpRegionQueryGroup fills. A group with no exam queries gets NULL rather than 0. A
            // group whose technology has no scp_ExamParams row is left out by the inner join.
            return @"SELECT rqg.RegionQueryGroupID,
	                        rqg.TechnologyCode,
							ep.PackVolume1,
							ep.PackVolume2,
	                        rqg.OrderStatusCode,
                            (SELECT SUM(eq.Quantity1)
                                FROM scp_ExamQueries eq
                                WHERE eq.RegionQueryGroupID = rqg.RegionQueryGroupID) AS Quantity1,

                            (SELECT SUM(eq.Quantity2)
                                FROM scp_ExamQueries eq
                                WHERE eq.RegionQueryGroupID = rqg.RegionQueryGroupID) AS Quantity2
	
                        FROM scp_RegionQueryGroups rqg
                        JOIN scp_ExamParams ep ON ep.ExamID = rqg.ExamGlobalID
														AND ep.TechnologyCode = rqg.TechnologyCode
                        WHERE ExamGlobalID = :ExamGlobalId
                            AND rqg.OrderStatusCode != 101";
        }

        [Parameter]
        public int ExamGlobalId
        {
            get { return _examGlobalId; }
            // The setter is private, so the exam id is set only through the constructor.
            private set { _examGlobalId = value; }
        }
    }
}
