/*
 * Reads one row per auditorium assignment of a station exam, with its exam, planned place count,
 * preparation flag, subject, the auditorium's LimitPotencial and the number of participants
 * already seated there.
 */
using System;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Domain.Stations.StationsQueries
{
    public class AppointmentAuditoriumsEntitiesQuery: StationEntitiesQueryBase<AuditoriumAppointmentDto>
    {
        public AppointmentAuditoriumsEntitiesQuery(int[] examIds, Guid[] stationIds)
            : base(examIds, stationIds)
        {
        }

        protected override string Query
        {
            get
            {
                // Exams are matched by date: any exam held on the same date as a requested
                // ExamGlobalId is returned, so other exams sharing that day come back too. A null
                // IsPreparation reads as 0, and SeatedParticipants is counted per
                // StationExamAuditoryID by a correlated subquery, giving 0 for an empty
                // assignment. Stations with a non-zero DeleteType are left out.
                return @"SELECT sea.AuditoriumID, 
                            se.ExamGlobalID, 
                            sea.PlacesCount, 
                            COALESCE(sea.IsPreparation, 0) as IsPreparationInt,
	                        e.SubjectCode,
                            a.LimitPotencial,

							(SELECT COUNT(*)
							FROM orl_ParticipantsExamPStation peps
							WHERE peps.StationExamAuditoryID = sea.StationExamAuditoryID) AS SeatedParticipants

                        FROM rbd_StationExamAuditory sea
                        JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
                        JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID
                        JOIN rbd_Stations s ON s.StationID = se.StationID            
                        JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                        WHERE s.DeleteType = 0
                            AND s.StationID in (:StationIds)
	                        AND EXISTS(SELECT 1
				                        FROM dat_Exams ee
				                        WHERE ee.ExamDate = e.ExamDate
					                        AND ee.ExamGlobalID IN (:ExamGlobalIds))";
            }
        }
    }
}
