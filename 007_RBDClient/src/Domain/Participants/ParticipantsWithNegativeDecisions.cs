/*
 * Lists participants assigned to any of the given stations for any of the given exams, where a
 * decision row for that participant and exam has DecisionValue 0. The constructor stores the two
 * arrays, which feed the :ExamGlobalIds and :StationIds IN lists. The rows map onto
 * ParticipantExamStationEntity.
 */
using System;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Participants
{
    public class ParticipantsWithNegativeDecisions : ReportBaseQuery<ParticipantExamStationEntity>
    {
        /// <summary>
        /// The arrays go straight into IN lists, and nothing here checks them for null or
        /// emptiness.
        /// </summary>
        public ParticipantsWithNegativeDecisions(int[] examIds, Guid[] stationIds)
        {
            ExamGlobalIds = examIds;
            StationIds = stationIds;
        }

        protected override string Query
        {
            get
            {
                // The station-exam and participant-exam joins match on both their id and
                // ExamGlobalID, so the assignment, the station link and the registration all
                // belong to the same exam.
                const string query = @"SELECT 
	                            p.ParticipantID,
	                            p.Surname,
	                            p.Name,
	                            p.SecondName,
                                se.ExamGlobalID,
	                            se.StationID,
                                pe.ExamFormatCode
                            FROM rbd_ParticipantsExamsOnStation pes
                            JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID AND se.ExamGlobalID = pes.ExamGlobalID
                            JOIN rbd_ParticipantsExams pe ON pes.ExamGlobalID = pe.ExamGlobalID AND pes.ParticipantsExamsID = pe.ParticipantsExamsID
                            JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                            JOIN rbd_ParticipantExamDecisions rped ON pe.ParticipantID = rped.ParticipantID AND pe.ExamGlobalID = rped.ExamGlobalID                           
				            
                            WHERE p.DeleteType = 0                 
                                AND rped.DecisionValue = 0                                            
                                and se.ExamGlobalID IN (:ExamGlobalIds)
                                and se.StationID in (:StationIds)";

                return query;
            }
        }

        /// <summary>
        /// This array is bound as :ExamGlobalIds.
        /// </summary>
        [Parameter]
        public int[] ExamGlobalIds  { get; private set; }

        /// <summary>
        /// This array is bound as :StationIds.
        /// </summary>
        [Parameter]
        public Guid[] StationIds { get; private set; }
    }
}
