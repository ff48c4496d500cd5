/*
 * Counts distinct seated participants per station, restricted to the given stations and global
 * exam IDs. The constructor stores both arrays in [Parameter] properties that the SQL names as
 * :StationIds and :ExamGlobalIds. Each result row is typed as StationParticipantCountDto.
 */
using System;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Services.SeatingServices.DBExecutors
{
    public class StationParticipantCountQuery : ReportBaseQuery<StationParticipantCountDto>
    {
        public StationParticipantCountQuery(Guid[] stations, int[] exams)
        {
            StationIds = stations;
            ExamGlobalIds = exams;
        }

        protected override string Query
        {
            get
            {
                // COUNT(DISTINCT) counts a participant once per station; one participant seated
                // for two listed exams at the same station gives 1. Stations without seating rows
                // produce no row.
                return @"SELECT se.StationID, COUNT(DISTINCT pe.ParticipantID) ParticipantCount
                        FROM rbd_ParticipantsExamsOnStation peos 
                        JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                        JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                        WHERE se.StationID IN (:StationIds)
	                        AND se.ExamGlobalID IN (:ExamGlobalIds) 
                        GROUP BY se.StationID";
            }
        }

        /// <summary>
        /// The property names match the :StationIds and :ExamGlobalIds placeholders in the query.
        /// </summary>
        [Parameter]
        public Guid[] StationIds { get; private set; }

        [Parameter]
        public int[] ExamGlobalIds { get; private set; }
    }

    public class StationParticipantCountDto
    {
        public Guid StationId { get; set; }

        public int ParticipantCount { get; set; }
    }
}
