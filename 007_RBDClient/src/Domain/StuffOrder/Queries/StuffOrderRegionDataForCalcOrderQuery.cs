/*
 * Counts the non-deleted participants of one exam per station. For each station it also counts the
 * non-deleted auditoriums, those with ExamForm 4, and those whose ExamForm has the computer flag
 * set. Each result row maps onto StuffOrderRegionDataForCalcOrderItem. The constructor fixes the
 * exam id, and both the exam id and ExamFormComputer are bound as query parameters.
 */
using System;
using RBD.Client.Components;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.StuffOrder.Queries
{
    public class StuffOrderRegionDataForCalcOrderQuery : QueryObjectBase<StuffOrderRegionDataForCalcOrderItem>
    {
        public StuffOrderRegionDataForCalcOrderQuery(int examGlobalId)
        {
            ExamGlobalId = examGlobalId;
        }

        protected override string GetQuery()
        {
            // The LEFT JOINs keep participants who are not yet placed on a station, and they group
            // under a null StationID. Since a.StationID = NULL never matches, all three auditorium
            // counts are 0 for that row.
            return @"SELECT s.StationID, 
	                    COUNT(*) ParticipantCount,
	                    (SELECT COUNT(*)
	                    FROM dbo.rbd_Auditoriums a
	                    WHERE a.StationID = s.StationID
							AND a.DeleteType = 0) AuditoriumCount,
	                    (SELECT COUNT(*)
	                    FROM dbo.rbd_Auditoriums a
	                    WHERE a.StationID = s.StationID
							AND a.DeleteType = 0
		                    AND a.ExamForm = 4) PrepareAuditoriumCount,
	                    (SELECT COUNT(*)
	                    FROM dbo.rbd_Auditoriums a
	                    WHERE a.StationID = s.StationID
							AND a.DeleteType = 0
		                    AND " + SqlHelper.FlagIsSet("a.ExamForm", ":ExamFormComputer") + @") ComputerAuditoriumCount
                    FROM dbo.rbd_ParticipantsExams pe
					JOIN dbo.rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                    LEFT JOIN dbo.rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                    LEFT JOIN dbo.rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                    LEFT JOIN dbo.rbd_Stations s ON s.StationID = se.StationID
                    WHERE pe.ExamGlobalID = :ExamGlobalId
						AND p.DeleteType = 0
                    GROUP BY s.StationID";
        }

        [Parameter]
        public int ExamGlobalId { get; private set; }

        [Parameter]
        public ExamForm ExamFormComputer { get { return ExamForm.Computer; } }
    }

    public class StuffOrderRegionDataForCalcOrderItem
    {
        /// <summary>
        /// Null for the row that gathers participants without a station.
        /// </summary>
        public Guid? StationId { get; set; }
        public int ParticipantCount { get; set; }
        public int AuditoriumCount { get; set; }
        public int PrepareAuditoriumCount { get; set; }
        public int ComputerAuditoriumCount { get; set; }
    }
}
