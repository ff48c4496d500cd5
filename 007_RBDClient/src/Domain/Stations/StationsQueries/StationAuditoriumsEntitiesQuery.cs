/*
 * Lists the non-deleted auditoriums of the chosen stations, keeping only stations that hold at
 * least one of the chosen exams, and adds place and seating counts to each. The constructor passes
 * both arrays to StationEntitiesQueryBase; the SQL reads them as :ExamGlobalIds and :StationIds.
 */
namespace RBD.Client.Domain.Stations.StationsQueries
{
    using System;
    using RBD.Client.Domain.Queryes.Entities;

    public class StationAuditoriumsEntitiesQuery :
        StationEntitiesQueryBase<StationAuditoriumDto>
    {
        public StationAuditoriumsEntitiesQuery (Int32[] examIds, Guid[] stationIds)
            : base (examIds, stationIds)
        {
        }

        protected override string Query
        {
            get
            {
                // VideoControl is cast to int and aliased VideoControlInt, so the result column
                // carries that name. PlaceCount counts places with IsBad = 0, and PlaceCountVoice
                // counts the subset with PlaceType = 1. SeatedParticipantCount counts
                // orlv_ParticipantsExamPStation rows for this auditorium whose station exam is in
                // the exam list. The EXISTS check drops stations with none of the exams, so their
                // auditoriums are left out even when they have places.
                return @"SELECT a.StationID, 
	                    a.AuditoriumID, 
	                    a.AuditoriumCode, 
	                    a.AuditoriumName, 
	                    a.ExamForm, 
	                    a.RowsCount, 
	                    a.ColsCount, 
	                    a.OrganizerOrder,
                        cast(a.VideoControl as int) as VideoControlInt,
                        a.LimitPotencial,
                    	
                        (SELECT COUNT(*)
                        FROM rbd_Places p 
                        WHERE p.IsBad = 0
		                    AND p.AuditoriumID = a.AuditoriumID) AS PlaceCount,

                        (SELECT COUNT(*)
                        FROM rbd_Places p 
                        WHERE p.IsBad = 0
		                    AND p.AuditoriumID = a.AuditoriumID
		                    AND p.PlaceType = 1) AS PlaceCountVoice,

                        (SELECT COUNT(*)
                        FROM orlv_ParticipantsExamPStation peps
                        JOIN rbd_StationsExams se ON se.StationsExamsID = peps.StationsExamsID
                        WHERE se.StationID = s.StationID
	                        AND peps.AuditoriumID = a.AuditoriumID
	                        AND se.ExamGlobalID IN (:ExamGlobalIds)) AS SeatedParticipantCount

                    FROM rbd_Auditoriums a
                    JOIN rbd_Stations s ON s.StationID = a.StationID
                    WHERE a.DeleteType = 0
                        AND s.DeleteType = 0
                        AND EXISTS(SELECT * 
                                FROM rbd_StationsExams se 
                                WHERE se.StationID = a.StationID
                                    AND se.ExamGlobalID IN (:ExamGlobalIds))
                        AND s.StationID in (:StationIds)";
            }
        }
    }

}
