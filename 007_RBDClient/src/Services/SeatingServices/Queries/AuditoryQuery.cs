/*
 * Holds two SQL query strings for the seating code, with named parameters :date, :TestTypeCode,
 * :StationID, :SWorkerPositionID and :StationIDs that the caller must bind before running them.
 * Each query adds worker counts per station from derived tables, one per position id. Each derived
 * table LEFT JOINs the worker rows and counts a column, so a station with exams on the date but no
 * such worker gets 0 rather than dropping out. The fields are public static and not readonly, so
 * any code can replace the text.
 */
using System.Data.Common;
using Castle.ActiveRecord;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.Extensions;

namespace RBD.Client.Services.SeatingServices.Queries
{
    /// <summary>
    /// Представляет собой запрос к аудиториям
    /// </summary>
    internal class AuditoryQuery
    {
        /// <summary>
        /// Returns one row per auditorium and exam (grouped by ExamGlobalID, exposed as
        /// tmp_ExamGlobalId) for one station, date and test type. ParticipantsSeat counts distinct
        /// seated places and Volume counts distinct places with IsBad = 0. StationWorker counts
        /// distinct workers on that auditorium with position :SWorkerPositionID. All of these are
        /// inner joins, so an auditorium with no seated participant, no usable place or no such
        /// worker yields no row. The two technology columns are correlated subqueries on
        /// s.StationID that count property rows of type 1 or 2 whose value is '1'. They reuse the
        /// aliases se and e for their own tables.
        /// </summary>
        public static string AuditoryAlreadySeat = @"SELECT  a.AuditoriumID as AuditoryId,
		                            a.AuditoriumCode as AuditoryCode,
		                            a.LimitPotencial as LimitPotencial,
		                            se.ExamGlobalID as tmp_ExamGlobalId,
		                            COUNT(DISTINCT CAST(pp.PlacesID AS VARCHAR(38))) AS ParticipantsSeat,
		                            COUNT(DISTINCT CAST(p.PlacesID AS VARCHAR(38))) AS Volume,
		                            COUNT(DISTINCT CAST(swe.StationWorkerId AS VARCHAR(38))) AS StationWorker,
                                    gek.IsWorkerGekAppointed,
                                    manager.IsWorkerManagerAppointed,
                                    laborant.laborantsAppointed,
                                    
	                                (SELECT COUNT(*)
	                                FROM rbd_StationsExamsProperties sep1
                                    join rbd_StationsExams se on se.StationsExamsID = sep1.StationsExamsID
                                    JOIN dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
	                                WHERE se.StationID = s.StationID
                                        and e.ExamDate = :date
                                        and e.TestTypeCode = :TestTypeCode
								        and sep1.PropertyType = 1
								        and sep1.PropertyValue = '1') AS PrintEvvetiaTechnology,

	                                (SELECT COUNT(*)
	                                FROM rbd_StationsExamsProperties sep2
                                    join rbd_StationsExams se on se.StationsExamsID = sep2.StationsExamsID
                                    JOIN dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
	                                WHERE se.StationID = s.StationID
                                        and e.ExamDate = :date
                                        and e.TestTypeCode = :TestTypeCode
								        and sep2.PropertyType = 2
								        and sep2.PropertyValue = '1') AS ScanInPpeTechnology

                            FROM rbd_Stations s
                            JOIN(
                                SELECT s.StationID, COUNT(distinct ss.StationWorkerId) AS IsWorkerGekAppointed
                                FROM rbd_Stations s 
                                JOIN rbd_StationsExams se ON s.StationID = se.StationID
                                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                                LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 5
                                WHERE e.ExamDate = :date
                                    and e.TestTypeCode = :TestTypeCode
                                GROUP BY s.StationID
                            ) gek ON gek.StationID = s.StationID
                            JOIN(
                                SELECT s.StationID, COUNT(ss.REGION) AS IsWorkerManagerAppointed
                                FROM rbd_Stations s 
                                JOIN rbd_StationsExams se ON s.StationID = se.StationID
                                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                                LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 1
                                WHERE e.ExamDate = :date
                                    and e.TestTypeCode = :TestTypeCode
                                GROUP BY s.StationID
                            ) manager ON manager.StationID = s.StationID
                            JOIN(
                                SELECT s.StationID, COUNT(ss.REGION) AS laborantsAppointed
                                FROM rbd_Stations s 
                                JOIN rbd_StationsExams se ON s.StationID = se.StationID
                                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                                LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 9
                                WHERE e.ExamDate = :date
                                    and e.TestTypeCode = :TestTypeCode
                                GROUP BY s.StationID
                            ) laborant ON laborant.StationID = s.StationID
                            JOIN rbd_StationsExams se ON s.StationID = se.StationID
                            JOIN rbd_ParticipantsExamPStation pp ON pp.StationsExamsID = se.StationsExamsID
                            JOIN rbd_StationExamAuditory sa ON se.StationsExamsID = sa.StationsExamsID 
                                        AND sa.AuditoriumID = pp.AuditoriumID
                            JOIN rbd_Auditoriums a ON a.AuditoriumID = sa.AuditoriumID AND a.StationID = sa.StationID
                            join rbd_StationWorkerOnExam swe ON se.StationsExamsID = swe.StationsExamsID AND swe.StationExamAuditoryID = sa.StationExamAuditoryID
                            JOIN rbd_Places p ON p.AuditoriumID = a.AuditoriumID AND p.IsBad = 0
                            JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                            WHERE s.DeleteType = 0 
                                and e.ExamDate = :date
                                and e.TestTypeCode = :TestTypeCode
                                and s.StationID =:StationID
                                and swe.SWorkerPositionID = :SWorkerPositionID
                            GROUP BY
	                            se.ExamGlobalID,
                                s.StationID,
	                             a.AuditoriumID,
	                            a.AuditoriumCode,
	                            a.LimitPotencial,gek.IsWorkerGekAppointed,
                                manager.IsWorkerManagerAppointed,
                                laborant.laborantsAppointed";

        /// <summary>
        /// Returns one row per station in :StationIDs for the date, not per auditorium, and has no
        /// test type filter. It uses the orlv_Exams and orl_ParticipantsExamPStation tables instead
        /// of dat_Exams and rbd_ParticipantsExamPStation. Worker positions 5, 7 and 1 are counted
        /// as COUNT(ss.REGION), so this counts assignment rows rather than distinct workers: one
        /// worker on two exams that day counts 2. ParticipantsSeat comes through a LEFT JOIN, so a
        /// station whose exams have no participants still returns a row with 0. It sums participant
        /// rows across all of that station's exams on the date.
        /// </summary>
        public static string AuditoryAlreadySeatVoice = @"
                SELECT  s.StationID,
                        COUNT(pp.Region) AS ParticipantsSeat,
                        gek.IsWorkerGekAppointed,
                        manager.IsWorkerManagerAppointed,
                        spec.IsWorkerTechSpecAppointed
                FROM rbd_Stations s
                JOIN(
                    SELECT s.StationID, COUNT(ss.REGION) AS IsWorkerGekAppointed
                    FROM rbd_Stations s 
                    JOIN rbd_StationsExams se ON s.StationID = se.StationID
                    JOIN orlv_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                    LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 5
                    WHERE e.ExamDate = :date
                        and s.StationID IN (:StationIDs)
                    GROUP BY s.StationID
                ) gek ON gek.StationID = s.StationID
                JOIN(
                    SELECT s.StationID, COUNT(ss.REGION) AS IsWorkerTechSpecAppointed
                    FROM rbd_Stations s 
                    JOIN rbd_StationsExams se ON s.StationID = se.StationID
                    JOIN orlv_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                    LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 7
                    WHERE e.ExamDate = :date
                        and s.StationID IN (:StationIDs)
                    GROUP BY s.StationID
                ) spec ON spec.StationID = s.StationID
                JOIN(
                    SELECT s.StationID, COUNT(ss.REGION) AS IsWorkerManagerAppointed
                    FROM rbd_Stations s 
                    JOIN rbd_StationsExams se ON s.StationID = se.StationID
                    JOIN orlv_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                    LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 1
                    WHERE e.ExamDate = :date
                        and s.StationID IN (:StationIDs)
                    GROUP BY s.StationID
                ) manager ON manager.StationID = s.StationID
                JOIN rbd_StationsExams se ON s.StationID = se.StationID
                LEFT JOIN orl_ParticipantsExamPStation pp ON pp.StationsExamsID = se.StationsExamsID
                JOIN orlv_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                WHERE s.DeleteType = 0 
	                and e.ExamDate = :date
                    and s.StationID IN (:StationIDs)
                GROUP BY
                    s.StationID,
                    gek.IsWorkerGekAppointed,
                    manager.IsWorkerManagerAppointed,
                    spec.IsWorkerTechSpecAppointed";
    }
}
