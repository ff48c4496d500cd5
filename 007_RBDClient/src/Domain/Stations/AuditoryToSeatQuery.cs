/*
 * Produces one row per station, auditorium and exam, for seating participants on the given
 * stations and exams. Each row carries the auditorium's usable seat count, the seats still free
 * under its assignment, and whether GEK and manager workers are appointed. The constructor stores
 * the inputs and looks up the exam date. BeforeGetQuery fills the single {0} slot, which decides
 * whether unassigned auditoriums may appear. The properties marked [Parameter] match the
 * :StationID, :ExamGlobalIds and :ExamDate names in the SQL.
 */
using System;
using System.Linq;
using NHibernate;
using NHibernate.Transform;
using RBD.Client.Components;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Services.SeatingServices.Entity.Dto;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// Запрос для получения аудиторий к рассадке участников по станциям
    /// </summary>
    public class AuditoryToSeatQuery : ReportBaseQuery<AuditoryEntitySeatingDto>
    {
        public AuditoryToSeatQuery(Guid[] stations, int[] exams, bool useNotAppointedAuditory)
        {
            StationID = stations;
            ExamGlobalIds = exams;
            UseNotAppointedAuditory = useNotAppointedAuditory;
            // The date is taken from the first exam only, and First() throws on an empty exams
            // array. The date is used to exclude auditoriums booked for other exams held on the
            // same day.
            ExamDate = DatExams.Find(ExamGlobalIds.First()).ExamDate;
        }

        protected override string Query
        {
            get
            {
                // The gek and manager subqueries count, per station, workers in positions 5 and 1
                // on any of the exams. Subquery a keeps only non-deleted auditoriums and counts
                // their good places; its inner join drops auditoriums with no good places.
                // PlaceCount is the assigned seats minus the participants already placed, for
                // example 15 − 12 = 3. It is null when the auditorium has no assignment on this
                // station-exam but is assigned on another of the requested exams. The final inner
                // join on dat_Exams keeps only station-exams of the requested exams.
                return @"SELECT  
                count(pp.PExamPlacesOnStationID) AS tmp_AlreadySeat,
	            s.StationID AS StationId,
	            a.AuditoriumID AS AuditoryId,
	            a.AuditoriumCode AS AuditoryCode,
	            a.LimitPotencial AS LimitPotencial,
	            e.ExamGlobalID AS tmp_ExamGlobalId,
                COALESCE(gek.IsWorkerGekAppointed, 0) AS IsWorkerGekAppointed,
                COALESCE(manager.IsWorkerManagerAppointed, 0) AS IsWorkerManagerAppointed,
                CASE 
	                WHEN sa.AuditoriumID IS NULL AND appointed.AuditoryAppointed = 1 THEN null 
                    ELSE cast(sa.PlacesCount - COALESCE(sp.PlacesCount,0) as int) 
                end	AS PlaceCount,
                sa.ExamFormatCode AS ExamFormatCode,
                COALESCE(appointed.AuditoryAppointed, 0) AS tmp_AuditoryAppointed,
                a.placeCount AS Volume,
                cast(a.IsLab as integer) as IsLabInt
            FROM rbd_Stations s
            LEFT OUTER JOIN(
	            SELECT s.StationID, COUNT(ss.REGION) AS IsWorkerGekAppointed
	            FROM rbd_Stations s 
	            JOIN rbd_StationsExams se ON s.StationID = se.StationID
	            JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
	            JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 5
	            WHERE e.ExamGlobalID IN (:ExamGlobalIds)
	            GROUP BY s.StationID
            ) gek ON gek.StationID = s.StationID
            LEFT OUTER JOIN(
	            SELECT s.StationID, COUNT(ss.REGION) AS IsWorkerManagerAppointed
	            FROM rbd_Stations s 
	            JOIN rbd_StationsExams se ON s.StationID = se.StationID
	            JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
	            JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 1
	            WHERE e.ExamGlobalID IN (:ExamGlobalIds)
	            GROUP BY s.StationID
            ) manager ON manager.StationID = s.StationID
            JOIN (
                SELECT a.StationID ,a.AuditoriumCode, a.AuditoriumID,a.LimitPotencial, 
                    COUNT(p.region) AS placeCount, a.IsLab
                FROM rbd_Auditoriums a 
                JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID AND p.IsBad = 0
                WHERE a.DeleteType = 0 
                GROUP BY a.StationID, a.AuditoriumCode, a.AuditoriumID,
                    a.LimitPotencial, a.IsLab
            ) a ON a.StationID = s.StationID
            LEFT JOIN 
            (
	            SELECT DISTINCT a.AuditoriumID, CASE WHEN a.AuditoriumID IS NULL THEN 0 ELSE 1 END AuditoryAppointed
	            FROM rbd_Auditoriums a
	            JOIN rbd_StationExamAuditory sa ON a.AuditoriumID = sa.AuditoriumID
	            JOIN rbd_StationsExams se ON sa.StationsExamsID = se.StationsExamsID AND sa.StationID = se.StationID
	            left JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
	            WHERE a.DeleteType = 0 
                    AND e.ExamGlobalID IN (:ExamGlobalIds)
            ) appointed ON appointed.AuditoriumID = a.AuditoriumID
            left JOIN rbd_StationsExams se ON s.StationID = se.StationID
            left JOIN rbd_StationExamAuditory sa ON se.StationsExamsID = sa.StationsExamsID 
                        AND sa.AuditoriumID = a.AuditoriumID 
            LEFT OUTER JOIN rbd_ParticipantsExamPStation pp ON pp.StationsExamsID = se.StationsExamsID
				AND pp.AuditoriumID = a.AuditoriumID
            LEFT JOIN
            (
                SELECT COUNT(*) PlacesCount, StationExamAuditoryID
                FROM rbd_ParticipantsExamPStation sp
                GROUP BY StationExamAuditoryID
            ) AS sp on sp.StationExamAuditoryID = sa.StationExamAuditoryID 
            JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
            WHERE s.DeleteType = 0 
                AND e.ExamGlobalID IN (:ExamGlobalIds)
		        and s.StationID in (:StationID) {0}
            GROUP BY
                gek.IsWorkerGekAppointed,
	            manager.IsWorkerManagerAppointed, 
	            appointed.AuditoryAppointed,
	            sa.AuditoriumID,
                sa.PlacesCount,
	            a.AuditoriumID,a.placeCount,
                s.StationCode, s.StationID, a.AuditoriumCode, 
                a.LimitPotencial, e.ExamGlobalID, sp.PlacesCount,
                a.IsLab,sa.ExamFormatCode";
            }
        }

        protected override void BeforeGetQuery()
        {
            // In this mode an auditorium is dropped if any exam outside the list on the same date
            // has it assigned. Auditoriums not yet assigned to these exams remain, with a null sa
            // part.
            if (UseNotAppointedAuditory)
            {
                SetStrParam(0, @"AND a.AuditoriumID NOT IN 
                                    (SELECT
                                            rsea.AuditoriumID
                                      FROM rbd_StationExamAuditory rsea
                                      JOIN rbd_StationsExams rse ON rsea.StationsExamsID = rse.StationsExamsID
                                      JOIN dat_Exams de ON rse.ExamGlobalID = de.ExamGlobalID
                                      WHERE de.ExamGlobalID NOT IN (:ExamGlobalIds)
                                      AND de.ExamDate = :ExamDate)");
            }
            else
            {
                // Otherwise only rows where the auditorium is assigned on that station-exam
                // survive, because a null sa.AuditoriumID fails the comparison.
                SetStrParam(0, " and sa.AuditoriumID = a.AuditoriumID");
            }
        }

        [Parameter]
        public Guid[] StationID { get; private set; }

        [Parameter]
        public int[] ExamGlobalIds { get; private set; }

        [Parameter]
        public string ExamDate { get; private set; }

        /// <summary>
        /// Not a query parameter; it only selects the fragment in BeforeGetQuery.
        /// </summary>
        public bool UseNotAppointedAuditory { get; private set; }
    }
}
