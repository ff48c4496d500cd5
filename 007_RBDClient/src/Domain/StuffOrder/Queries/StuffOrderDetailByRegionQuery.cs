/*
 * Reads, for one exam, the exam-query rows of its order groups, one row per exam query. Each row
 * carries the region name, the delivery address id and the pack volumes of the group's technology.
 * The chosen constructor decides whether rows are narrowed by technology or by a single group.
 * BeforeGetQuery fills the {0} and {1} slots of the SQL text with a condition only when the
 * matching property has a value, so the other slot stays empty.
 */
using System;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.StuffOrder.Entities;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.StuffOrder.Queries
{
   /// <summary>
   /// Получить значения для расформировки заказа по группам регионов 
   /// </summary>
    public class StuffOrderDetailByRegionQuery : ReportBaseQuery<StuffOrderDetailEntity>
    {
        /// <summary>
        /// Leaves RegionQueryGroupId null, so rows of every group of this exam with the given
        /// technology are returned.
        /// </summary>
        public StuffOrderDetailByRegionQuery(int examGlobalId, int technology)
        {
            ExamGlobalId = examGlobalId;
            TechnologyCode = technology;
        }

        /// <summary>
        /// Leaves TechnologyCode null, so no technology condition is added and rows of only this
        /// group are returned.
        /// </summary>
        public StuffOrderDetailByRegionQuery(int examGlobalId, Guid regionQueryGroupId)
        {
            ExamGlobalId = examGlobalId;
            RegionQueryGroupId = regionQueryGroupId;
        }

        protected override string Query
        {
            get
            {
                // The scp_ExamParams join on both exam and technology supplies PackVolume1 and
                // PackVolume2. A group whose technology has no parameters row for the exam drops
                // out entirely.
                return @"SELECT rqg.RegionQueryGroupID,
                                rq.ConsigneeAdressID,
                                rqg.OrderStatusCode,
			                    eq.Quantity1,
                                eq.Quantity2,
                                ep.PackVolume1,
                                ep.PackVolume2,
                                r.RegionName,
                                eq.RecomQuery,
                                eq.ManualQuery
                        FROM scp_RegionQueryGroups rqg
                        INNER JOIN scp_RegionQueries rq ON rq.RegionQueryGroupID = rqg.RegionQueryGroupID
                        INNER JOIN scp_ExamQueries eq ON eq.RegionQueryFK = rq.RegionQueryID
                        INNER JOIN rbdc_Regions r ON r.REGION = rqg.REGION
                        INNER JOIN scp_ExamParams ep ON ep.ExamID = rqg.ExamGlobalID
													AND ep.TechnologyCode = rqg.TechnologyCode
                        WHERE rqg.ExamGlobalID = :ExamGlobalId
                            {0} {1}";
            }
        }

        protected override void BeforeGetQuery()
        {
            SetStrParam(0, RegionQueryGroupId != null, "AND rqg.RegionQueryGroupID = :RegionQueryGroupId");
            SetStrParam(1, TechnologyCode != null, "AND rqg.TechnologyCode = :TechnologyCode");
        }

        [Parameter]
        public Guid? RegionQueryGroupId { get; set; }

        [Parameter]
        public int ExamGlobalId { get; set; }

        [Parameter]
        public int? TechnologyCode { get; set; }
    }
}
