/*
 * Builds the SQL for a report that lists region query groups. Each row carries its exam, subject,
 * pack parameters and technology, a station count and quantity totals summed over the group's
 * region queries. Query_Text holds numbered placeholders. BeforeGetQuery pairs each placeholder
 * index with a filter fragment or with the planning columns, plus a flag for whether it applies.
 * The filter arrays start empty so that check can run without null handling, and an empty array
 * leaves its filter out.
 */
using System;
using System.Linq;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.StuffOrder.Entities;

namespace RBD.Client.Domain.StuffOrder.Queries
{
    public class StuffOrderListQuery : ReportBaseQuery<StuffOrderListEntity>
    {
        /// <summary>
        /// Empty arrays, not null, let BeforeGetQuery call Any() directly. Any() on a null array
        /// would throw.
        /// </summary>
        public StuffOrderListQuery()
        {
            ExamGlobalIds = new int[0];
            TechnologyCodes = new int[0];
            OrderStatusCodes = new OrderStatusCode[0];
            RegionQueryTypeCodes = new RegionQueryTypeCode[0];
        }

        /// <summary>
        /// Chains to the default constructor so the filter arrays exist before the group filter is
        /// set.
        /// </summary>
        public StuffOrderListQuery(Guid regionQueryGroupId)
            : this()
        {
            RegionQueryGroupId = regionQueryGroupId;
        }

        /// <summary>
        /// Placeholders {0} to {4} take the optional AND filters. {5} takes the planning columns.
        /// WHERE 13 = 13 is always true, so every filter fragment can begin with AND. StationCount
        /// ends with a comma, so the column list stays valid whether or not {5} is filled.
        /// </summary>
        private const string Query_Text = @"SELECT rqg.RegionQueryGroupID AS Id,
                        rqg.Code,
                        rqg.region,                            
                        (select top 1 ConsigneeAdressID 
                        FROM scp_RegionQueries rq                        
                        WHERE rq.RegionQueryGroupID = rqg.RegionQueryGroupID) as ConsigneeAdressID,
	                    rqg.CreateDate,
	                    e.ExamDate,
	                    sbj.SubjectName,
	                    rqg.OrderTypeCode,
	                    rqg.OrderStatusCode,
                        rqg.ExamGlobalID,
                        rqg.RegionQueryType,
                        rqg.TechnologyCode,
                        ep.PackVolume1,
                        ep.PackVolume2,
						ep.AdditionalData,
						et.TechnologyName,
                        rqg.Comment,

	                    (SELECT COUNT(sq.StationFK) 
		                    FROM scp_RegionQueries rq
		                    INNER JOIN scp_StationQueries sq ON sq.RegionQueryID = rq.RegionQueryID
		                    WHERE rq.RegionQueryGroupID = rqg.RegionQueryGroupID) AS StationCount,

                        {5}

	                    (SELECT SUM(eq.Quantity1)
		                    FROM scp_RegionQueries rq
		                    INNER JOIN scp_ExamQueries eq ON eq.RegionQueryFK = rq.RegionQueryID
		                    WHERE rq.RegionQueryGroupID = rqg.RegionQueryGroupID) AS Quantity1,

	                    (SELECT SUM(eq.Quantity2)
		                    FROM scp_RegionQueries rq
		                    INNER JOIN scp_ExamQueries eq ON eq.RegionQueryFK = rq.RegionQueryID
		                    WHERE rq.RegionQueryGroupID = rqg.RegionQueryGroupID) AS Quantity2

                    FROM scp_RegionQueryGroups rqg
                    JOIN dat_Exams e ON e.ExamGlobalID = rqg.ExamGlobalID
                    JOIN dat_Subjects sbj ON sbj.SubjectCode = e.SubjectCode
                    JOIN scp_ExamParams ep ON ep.ExamID = rqg.ExamGlobalID
											AND ep.TechnologyCode = rqg.TechnologyCode
					JOIN rbdc_ExamTechnologies et ON et.TechnologyCode = ep.TechnologyCode
                    WHERE 13 = 13
                        {0} {1} {2} {3} {4}";

        /// <summary>
        /// RegisteredPeople counts the exam's participant rows with DeleteType = 0.
        /// DistributedPeopleStation counts seat placements for this exam only at stations named in
        /// this group. DistributedPeopleRegion counts every placement for the exam. The trailing
        /// comma is needed because Quantity1 follows the insertion point.
        /// </summary>
        private readonly string _planningSubQuery =
              @"      (SELECT COUNT(*)
                            FROM rbd_ParticipantsExams pe
                            JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                            WHERE pe.ExamGlobalID = e.ExamGlobalID
	                            AND p.DeleteType = 0) AS RegisteredPeople,
		
	                    (SELECT COUNT(sq.StationFK) 
		                    FROM scp_RegionQueries rq
		                    INNER JOIN scp_StationQueries sq ON sq.RegionQueryID = rq.RegionQueryID
		                    INNER JOIN rbd_StationsExams se ON se.StationID = sq.StationFK
		                    INNER JOIN rbd_ParticipantsExamsOnStation peos ON peos.StationsExamsID = se.StationsExamsID
		                    WHERE rq.RegionQueryGroupID = rqg.RegionQueryGroupID
								AND se.ExamGlobalID = rqg.ExamGlobalID) AS DistributedPeopleStation,

                    (SELECT COUNT(*) 
                           FROM rbd_StationsExams se 
                           INNER JOIN rbd_ParticipantsExamsOnStation peos ON peos.StationsExamsID = se.StationsExamsID
                           WHERE se.ExamGlobalID = rqg.ExamGlobalID) AS DistributedPeopleRegion,
";

        /// <summary>
        /// Null means the query is not narrowed to a single group.
        /// </summary>
        [Parameter]
        public Guid? RegionQueryGroupId { get; set; }

        [Parameter]
        public Int32[] TechnologyCodes { get; set; }

        [Parameter]
        public OrderStatusCode[] OrderStatusCodes { get; set; }

        [Parameter]
        public Int32[] ExamGlobalIds { get; set; }

        [Parameter]
        public RegionQueryTypeCode[] RegionQueryTypeCodes { get; set; }

        /// <summary>
        /// Has no [Parameter] attribute, because it binds no value and only decides whether the
        /// planning columns go into the text.
        /// </summary>
        public Boolean WithPlanningData { get; set; }

        protected override string Query
        {
            get { return Query_Text; }
        }

        /// <summary>
        /// Each index passed to SetStrParam matches the {N} placeholder of the same number in
        /// Query_Text. For example, TechnologyCodes = {1, 2} gives the flag for index 1 as true,
        /// and its fragment refers to :TechnologyCodes by name.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, RegionQueryGroupId.HasValue, "AND rqg.RegionQueryGroupID = :RegionQueryGroupId");
            SetStrParam(1, TechnologyCodes.Any(), "AND rqg.TechnologyCode IN (:TechnologyCodes)");
            SetStrParam(2, OrderStatusCodes.Any(), "AND rqg.OrderStatusCode IN (:OrderStatusCodes)");
            SetStrParam(3, ExamGlobalIds.Any(), "AND rqg.ExamGlobalID IN (:ExamGlobalIds)");
            SetStrParam(4, RegionQueryTypeCodes.Any(), "AND rqg.RegionQueryType IN (:RegionQueryTypeCodes)");
            // The planning subqueries reference aliases e and rqg, so they only make sense inside
            // Query_Text's FROM clause.
            SetStrParam(5, WithPlanningData, _planningSubQuery);
        }

        protected override Type QueryTargetType
        {
            get { return typeof(Consolidation.ActiveRecordFakeForNewSession); }
        }
    }
}
