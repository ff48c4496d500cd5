/*
 * Counts the non-deleted participants placed on the given stations for the exam ids tied to a
 * date, grouped by station, exam, registering school and class. The constructor stores the station
 * ids and fills the exam ids from DatExams.GetVoiceExamIdsByDate. Both arrays are marked
 * [Parameter] and feed the :StationIds and :ExamGlobalIds lists in the SQL text that Query
 * returns.
 */
namespace RBD.Client.Domain.Stations.StationsQueries
{
    using System;

    using Queryes.Entities;

    using RBD.Client.Domain.QueryObject;

    public class RegisteredParticipantsEntitiesQuery : ReportBaseQuery<ParticipantGroupDto>
    {
        public RegisteredParticipantsEntitiesQuery (DateTime examDate, Guid[] stationIds)
        {
            StationIds = stationIds;
            // The exam list comes only from the date, so two queries built for the same date and
            // stations read the same exams.
            ExamGlobalIds = DatExams.GetVoiceExamIdsByDate (examDate);
        }

        [Parameter]
        public Guid[] StationIds
        {
            get;
            private set;
        }
        
        [Parameter]
        public Int32[] ExamGlobalIds
        {
            get;
            private set;
        }

        protected override string Query
        {
            get
            {
                // Each row is one GROUP BY group, so a combination with no participants yields no
                // row at all, not a zero count; deleted stations are filtered out as well as
                // deleted participants.
                return @"SELECT s.StationID, 
	                        pe.ExamGlobalID, 
	                        p.SchoolRegistration as SchoolId, 
	                        p.pClass, 
	                        COUNT(*) AS participantCount
                        FROM rbd_ParticipantsExamsOnStation peos
                        JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                        JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                        JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                        JOIN rbd_Stations s ON s.StationID = se.StationID
                        WHERE p.DeleteType = 0
                            AND s.DeleteType = 0
                            AND pe.ExamGlobalID IN (:ExamGlobalIds)
                            AND s.StationID IN (:StationIds)
                        GROUP BY s.StationID, pe.ExamGlobalID, p.SchoolRegistration, p.pClass";
            }
        }
    }
}
