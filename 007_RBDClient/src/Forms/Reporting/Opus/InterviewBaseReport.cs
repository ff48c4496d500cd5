/*
 * Adds optional government, area and school filters to interview report queries: BeforeGetQuery
 * hands SetStrParam a fragment for each placeholder {0}, {1} and {2}, flagged by whether its
 * parameter was supplied.
 */
using System;
using System.Linq;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Forms.Reporting.Opus
{
    public abstract class InterviewBaseReport<T> : ReportBaseQuery<T>
    {
        [Parameter]
        public int ExamGlobalId { get; set; }
        [Parameter]
        public Guid? GovernmentId { get; set; }
        [Parameter]
        public Guid[] SchoolIds { get; set; }
        [Parameter]
        public Guid? AreaId { get; set; }

        protected override void BeforeGetQuery()
        {
            // Every fragment uses alias S, so each subclass query must join rbd_Schools as S.
            SetStrParam(0, GovernmentId.HasValue, " and S.GovernmentID = :GovernmentId ");
            SetStrParam(1, AreaId.HasValue, " and S.AreaFK = :AreaId ");
            // Null and empty SchoolIds are both flagged as unset.
            SetStrParam(2, SchoolIds != null && SchoolIds.Any(), " and S.SchoolID in (:SchoolIds) ");
        }
    }
}
