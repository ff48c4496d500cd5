/*
 * Builds the SQL for a per-auditorium seating report at one station on one exam date and test
 * type. The report gives seated participants, usable places and assigned workers of one position,
 * plus station-wide worker and technology counts. BeforeGetQuery supplies the text for the
 * numbered placeholders {0}–{2}, which add an optional variant column. The four parameter
 * properties fill the :name placeholders.
 */
using RBD.Client.Domain.QueryObject;
using RBD.Client.Services.SeatingServices.Entity.Dto;
using RBD.Client.Services;

namespace RBD.Client.Domain.Participants
{
    public class AuditoryAlreadySeatQuery : ReportBaseQuery<AuditoryEntityAlreadySeatingDto>
    {
        /// <summary>
        /// The derived tables gek, tech, manager and laborant count, per station, worker
        /// assignments over all exams on :ExamDate and :TestTypeCode for SWorkerPositionID 5, 7, 1
        /// and 9 or 15. The LEFT JOIN gives 0 when a station has exams but no such assignment. gek
        /// and tech count distinct workers, but manager and laborant count rows with a non-null
        /// REGION, so one worker on two exams counts twice. The Is… aliases hold counts, not flags.
        /// </summary>
        protected override string Query
        {
            // Both correlated subqueries re-declare the alias se, so they count type 1 or type 2
            // properties with value '1' across all of the station's exams that day, not only the
            // row's exam. Every row of a station therefore carries the same two technology
            // numbers.
            get
            {
                // Rows group by exam, auditorium and exam format, so an auditorium used for two
                // exams gives two rows. The joins to pp, usable places p and workers swe multiply
                // rows, which is why the counts use DISTINCT. For example, 3 seated participants
                // and 10 usable places give 30 joined rows, but ParticipantsSeat is 3 and Volume
                // is 10. An auditorium with no seated participant produces no row.
                return @"SELECT  a.AuditoriumID as AuditoryId,
		                            a.AuditoriumCode as AuditoryCode,
		                            a.LimitPotencial as LimitPotencial,
		                            se.ExamGlobalID as tmp_ExamGlobalId,
		                            COUNT(DISTINCT CAST(pp.PlacesID AS VARCHAR(38))) AS ParticipantsSeat,
		                            COUNT(DISTINCT CAST(p.PlacesID AS VARCHAR(38))) AS Volume,
		                            COUNT(DISTINCT CAST(swe.StationWorkerId AS VARCHAR(38))) AS StationWorker,
                                    gek.IsWorkerGekAppointed,
                                    tech.IsWorkerTechSpecAppointed,
                                    manager.IsWorkerManagerAppointed,
                                    laborant.laborantsAppointed,
                                    sa.ExamFormatCode,
                                    {1}
                                    
	                                (SELECT COUNT(*)
	                                FROM rbd_StationsExamsProperties sep1
                                    join rbd_StationsExams se on se.StationsExamsID = sep1.StationsExamsID
                                    JOIN dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
	                                WHERE se.StationID = s.StationID
                                        and e.ExamDate = :ExamDate
                                        and e.TestTypeCode = :TestTypeCode
								        and sep1.PropertyType = 1
								        and sep1.PropertyValue = '1') AS PrintEvvetiaTechnology,

	                                (SELECT COUNT(*)
	                                FROM rbd_StationsExamsProperties sep2
                                    join rbd_StationsExams se on se.StationsExamsID = sep2.StationsExamsID
                                    JOIN dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
	                                WHERE se.StationID = s.StationID
                                        and e.ExamDate = :ExamDate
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
                                WHERE e.ExamDate = :ExamDate
                                    and e.TestTypeCode = :TestTypeCode
                                GROUP BY s.StationID
                            ) gek ON gek.StationID = s.StationID
                            JOIN(
                                SELECT s.StationID, COUNT(distinct ss.StationWorkerId) AS IsWorkerTechSpecAppointed
                                FROM rbd_Stations s 
                                JOIN rbd_StationsExams se ON s.StationID = se.StationID
                                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                                LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 7
                                WHERE e.ExamDate = :ExamDate
                                    and e.TestTypeCode = :TestTypeCode
                                GROUP BY s.StationID
                            ) tech ON tech.StationID = s.StationID
                            JOIN(
                                SELECT s.StationID, COUNT(ss.REGION) AS IsWorkerManagerAppointed
                                FROM rbd_Stations s 
                                JOIN rbd_StationsExams se ON s.StationID = se.StationID
                                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                                LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 1
                                WHERE e.ExamDate = :ExamDate
                                    and e.TestTypeCode = :TestTypeCode
                                GROUP BY s.StationID
                            ) manager ON manager.StationID = s.StationID
                            JOIN(
                                SELECT s.StationID, COUNT(ss.REGION) AS laborantsAppointed
                                FROM rbd_Stations s 
                                JOIN rbd_StationsExams se ON s.StationID = se.StationID
                                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                                LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID IN (9, 15)
                                WHERE e.ExamDate = :ExamDate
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
                            {0}
                            WHERE s.DeleteType = 0 
                                and e.ExamDate = :ExamDate
                                and e.TestTypeCode = :TestTypeCode
                                and s.StationID =:StationId
                                and swe.SWorkerPositionID = :SWorkerPositionId
                            GROUP BY
	                            se.ExamGlobalID,
                                s.StationID,
	                             a.AuditoriumID,
	                            a.AuditoriumCode,
	                            a.LimitPotencial,gek.IsWorkerGekAppointed,
                                tech.IsWorkerTechSpecAppointed,
                                manager.IsWorkerManagerAppointed,
                                laborant.laborantsAppointed,
                                {2}
                                sa.ExamFormatCode";
            }
        }

        /// <summary>
        /// Supplies placeholders {0}, {1} and {2}, each tied to Modules.WithGveVariant. They belong
        /// together: {1} reads seap, which exists only through the join in {0}. {2} adds
        /// seap.PropertyValue to GROUP BY so that the non-aggregated column is legal. Both {1} and
        /// {2} end in commas because more columns follow them.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, Modules.WithGveVariant, "LEFT JOIN rbd_StationExamAuditoryProps seap ON seap.StationExamAuditoryID = sa.StationExamAuditoryID AND seap.PropertyType = 0");
            // COALESCE makes an auditorium with no type-0 property read as an empty VariantName,
            // which GveVariantRepo.Compare treats as equal to null.
            SetStrParam(1, Modules.WithGveVariant, "COALESCE(seap.PropertyValue, '') VariantName,");
            SetStrParam(2, Modules.WithGveVariant, "seap.PropertyValue,");
        }

        [Parameter]
        public string ExamDate { get; set; }

        /// <summary>
        /// Narrows only the outer query; the derived tables still compute counts for every station
        /// before the join.
        /// </summary>
        [Parameter]
        public System.Guid StationId { get; set; }

        [Parameter]
        public int TestTypeCode { get; set; }

        /// <summary>
        /// Filters the inner join to swe, so an auditorium with no worker of this position bound to
        /// it on the exam drops out of the result.
        /// </summary>
        [Parameter]
        public int SWorkerPositionId{ get; set; }
    }
}
