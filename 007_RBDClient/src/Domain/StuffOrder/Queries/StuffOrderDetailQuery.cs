/*
 * Builds the SQL text and bind values that list stations with their order quantities, pack volumes
 * and seated participant count for one exam and technology code. The properties marked Parameter
 * supply the :ExamGlobalId, :TechnologyCode and :RegionQueryGroupId values. Before the query is
 * taken, BeforeGetQuery passes SetStrParam the indexes 0 and 1, each with a condition and an AND
 * clause that match the {0} and {1} markers in the query text. Those clauses narrow the result to
 * one order group or to ordered stations only.
 */
using System;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.StuffOrder.Entities;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.StuffOrder.Queries
{
    /// <summary>
    /// Запрос для получения значений для расформировки заказа по станциям
    /// </summary>
    public class StuffOrderDetailQuery : ReportBaseQuery<StuffOrderDetailEntity>
    {
        /// <summary>
        /// Leaves RegionQueryGroupId null, so the order subquery covers every order group for the
        /// exam and technology.
        /// </summary>
        public StuffOrderDetailQuery(int examGlobalId, int technologyCode)
        {
            ExamGlobalId = examGlobalId;
            TechnologyCode = technologyCode;
        }

        /// <summary>
        /// Sets the order group id so that the {0} clause limits the order rows to this one group.
        /// </summary>
        public StuffOrderDetailQuery(int examGlobalId, Guid stuffOrderId, int technologyCode)
        {
            ExamGlobalId = examGlobalId;
            RegionQueryGroupId = stuffOrderId;
            TechnologyCode = technologyCode;
        }

        protected override string Query
        {
            get
            {
                // When a station has no rbd_StationsExams row, se.StationsExamsID is null, so
                // DistributedPeople counts nothing and comes out as 0. The final filter keeps a
                // station with a non-zero DeleteType only if some order row joined to it.
                return @"SELECT 
                        o.RegionQueryGroupID,
                        o.OrderStatusCode,
                        s.StationID,
                        s.StationCode,
	                    s.StationName,
	                    s.StationAddress,
	                    s.StationFlags,
	                    se.ExamGlobalID,
	                    o.Quantity1,
	                    o.Quantity2,
	                    pe.PackVolume1,
	                    pe.PackVolume2,
                        s.GovernmentID,
                        s.AreaID,
                        s.IsTOM,
                        s.DeleteType,

                        (SELECT COUNT(*) 
                            FROM rbd_ParticipantsExamsOnStation peos 
                            WHERE peos.StationsExamsID = se.StationsExamsID) AS DistributedPeople
	
                    FROM rbd_Stations s
                    INNER JOIN scp_ExamParams pe ON pe.ExamID = :ExamGlobalId
                                                AND pe.TechnologyCode = :TechnologyCode
                    LEFT JOIN rbd_StationsExams se ON se.StationID = s.StationID
									            AND se.ExamGlobalID = :ExamGlobalId
                    LEFT JOIN (SELECT sq.StationFK as StationID,
	                                rqg.RegionQueryGroupID,
	                                eq.Quantity1,
	                                eq.Quantity2,
                                    rqg.OrderStatusCode
                                FROM scp_RegionQueryGroups rqg
                                INNER JOIN scp_RegionQueries rq ON rq.RegionQueryGroupID = rqg.RegionQueryGroupID
								INNER JOIN scp_ExamQueries eq ON eq.RegionQueryFK = rq.RegionQueryID
								INNER JOIN scp_StationQueries sq ON sq.RegionQueryID = rq.RegionQueryID
								INNER JOIN scp_ExamParams ep ON ep.ExamID = rqg.ExamGlobalID
																			AND ep.TechnologyCode = rqg.TechnologyCode
                                WHERE rqg.ExamGlobalID = :ExamGlobalId
                                    AND rqg.TechnologyCode = :TechnologyCode
                                    {0}) o ON o.StationID = s.StationID

                    WHERE (s.DeleteType = 0 OR o.StationID IS NOT NULL) {1}";
            }
        }

        protected override void BeforeGetQuery()
        {
            // The group filter is tied to a non-null RegionQueryGroupId, so the parameter is only
            // referenced in the text when it has a value.
            SetStrParam(0, RegionQueryGroupId != null, "AND rqg.RegionQueryGroupID = :RegionQueryGroupId");
            SetStrParam(1, OnlyReserved, "AND o.RegionQueryGroupID IS NOT NULL");
        }

        [Parameter]
        public Guid? RegionQueryGroupId { get; set; }

        [Parameter]
        public int ExamGlobalId { get; set; }

        [Parameter]
        public int TechnologyCode { get; set; }

        /// <summary>
        /// Has no Parameter attribute and is not bound. When true, it only adds the {1} clause,
        /// which drops stations with no order row.
        /// </summary>
        public bool OnlyReserved { get; set; }
    }
}
