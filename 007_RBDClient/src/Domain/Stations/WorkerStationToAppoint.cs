/*
 * Lists, per active station hosting at least one requested exam, the counts used when assigning
 * workers: participants, auditoriums by kind, workers in one position, exams on the date, and a
 * lock total. Query returns SQL whose {0}–{3} placeholders BeforeGetQuery fills by index. The
 * [Parameter] properties match the :Name placeholders by name. Each count comes from its own
 * per-station subquery left-joined to rbd_Stations, so a station without matching rows gets NULL
 * instead of 0 in that column.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Domain.Stations
{
    public class WorkerStationToAppoint : ReportBaseQuery<StationAppointmentDtoEntity>
    {
        /// <summary>
        /// Backing field for SWorkerRoleId, whose HasValue decides whether filter {2} is set.
        /// </summary>
        private WorkerRoleCode? sworkerRoleID;
        /// <summary>
        /// lock stacks three per-station counts with union all: rows in each
        /// participant-distribution table, and station exams with LockOnStation = 1, all for
        /// ExamGlobalIds. StationLocked sums them, so it is NULL when the station has none of these
        /// rows.
        /// </summary>
        protected override string Query
        {
            // sw and sw1 differ only in {2}: WorkerCount honours the optional role filter, while
            // WorkerCountIgnoreRoles counts every worker in WorkerPosition. AuditoryCount covers
            // non-preparation auditoriums of non-voice subjects for ExamGlobalIds.
            // VoiceAuditoryCount covers non-preparation auditoriums of voice subjects, and sap
            // covers preparation auditoriums; both use VoiceExamGlobalIds.
            get
            {
                // sefc and sec count distinct test types and distinct exams on ExamDate, whatever
                // ExamGlobalIds holds. The last join to rbd_StationsExams keeps only stations with
                // DeleteType = 0 that host a requested exam, and lets {3} test each such station
                // exam. The group by folds those rows back to one per station, so a station stays
                // if any of its station exams passes. Rows sort by StationCode, then by
                // ParticipantCount and AuditoryCount descending.
                return
@"SELECT 
	        s.StationID,
	        s.StationCode, 
	        s.StationName,
            s.GovernmentID,
            s.SchoolFK as StationSchoolBase,
	        p.ParticipantCount,
            sa.AuditoryCount,
            sap.PreparationAuditoryCount,
            CAST(sap.PreparationAuditoryVolume as int) as PreparationAuditoryVolume,
	        sw.WorkerCount AS WorkerCount,
            sw1.WorkerCount AS WorkerCountIgnoreRoles,
            CAST(Sum(lock.lck) AS int) as StationLocked,
            sefc.StationExamGiaFormCount,
            sec.StationExamCount,
            sav.VoiceAuditoryCount
        FROM rbd_Stations s 
        LEFT JOIN 
        (
	        SELECT se.StationID, COUNT(DISTINCT pe.ParticipantID) AS ParticipantCount
            FROM rbd_ParticipantsExamsOnStation peos
            JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
            JOIN rbd_StationsExams se ON peos.StationsExamsID = se.StationsExamsID 
	        WHERE se.ExamGlobalID IN (:ExamGlobalIds) {4}
	        GROUP BY se.StationID
        ) AS p ON p.StationID = s.StationID
        LEFT JOIN
        (   
                SELECT COUNT(peps.Region) as lck,se.StationID
		        FROM orl_ParticipantsExamPStation peps
		        JOIN rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
		        WHERE peps.StationsExamsID = se.StationsExamsID AND se.ExamGlobalID IN (:ExamGlobalIds)
		         GROUP BY se.StationID
				UNION all 
		        SELECT COUNT(peps.Region) as lck,se.StationID
		        FROM rbd_ParticipantsExamPStation peps
		        JOIN rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
		        WHERE peps.StationsExamsID = se.StationsExamsID AND se.ExamGlobalID IN (:ExamGlobalIds)
		         GROUP BY se.StationID
		        union all
        		 
		        select count(LockOnStation), se.StationID
		        from rbd_StationsExams se
		        WHERE LockOnStation = 1 AND se.ExamGlobalID IN (:ExamGlobalIds)
		        GROUP BY se.StationID   
        ) AS lock ON lock.StationID = s.StationID
        LEFT JOIN 
        (
	        SELECT se.StationID, COUNT(DISTINCT CAST(sa.AuditoriumID AS varchar(38))) AS AuditoryCount
	        FROM rbd_StationExamAuditory sa
	        JOIN rbd_StationsExams se ON sa.StationsExamsID = se.StationsExamsID
            JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
	        WHERE se.ExamGlobalID IN (:ExamGlobalIds) AND COALESCE(sa.IsPreparation, 0) = 0
                AND e.SubjectCode NOT IN (:VoiceSubjectCodes)
	        GROUP BY se.StationID
        ) AS sa ON sa.StationID = s.StationID
        LEFT JOIN 
        (
            SELECT se.StationID, 
                    COUNT(DISTINCT CAST(sa.AuditoriumID AS varchar(38))) AS VoiceAuditoryCount, 
		            SUM(sa.PlacesCount) AS PreparationAuditoryVolume
            FROM rbd_StationExamAuditory sa
            JOIN rbd_StationsExams se ON sa.StationsExamsID = se.StationsExamsID
            JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
            WHERE se.ExamGlobalID IN (:VoiceExamGlobalIds) AND COALESCE(sa.IsPreparation, 0) = 0
                AND e.SubjectCode IN (:VoiceSubjectCodes)
            GROUP BY se.StationID
        ) AS sav ON sav.StationID = s.StationID
        LEFT JOIN 
        (
            SELECT se.StationID, 
                    COUNT(DISTINCT CAST(sa.AuditoriumID AS varchar(38))) AS PreparationAuditoryCount, 
		            SUM(sa.PlacesCount) AS PreparationAuditoryVolume
            FROM rbd_StationExamAuditory sa
            JOIN rbd_StationsExams se ON sa.StationsExamsID = se.StationsExamsID
            WHERE se.ExamGlobalID IN (:VoiceExamGlobalIds) AND sa.IsPreparation = 1
            GROUP BY se.StationID
        ) AS sap ON sap.StationID = s.StationID
        LEFT JOIN
        (
            SELECT se.StationID, COUNT(DISTINCT e.TestTypeCode) as StationExamGiaFormCount
            FROM rbd_StationsExams se
            JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
            WHERE e.ExamDate = :ExamDate
            GROUP BY se.StationID
        ) AS sefc ON sefc.StationID = s.StationID
        LEFT JOIN
        (
            SELECT se.StationID, COUNT(DISTINCT e.ExamGlobalID) as StationExamCount
            FROM rbd_StationsExams se
            JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
            WHERE e.ExamDate = :ExamDate
            GROUP BY se.StationID
        ) AS sec ON sec.StationID = s.StationID
        LEFT JOIN 
        (
	        SELECT sw.StationId, COUNT(DISTINCT CAST( sw.StationWorkerID AS VARCHAR(38))) AS WorkerCount
	        FROM rbd_StationWorkerOnExam sw
	        JOIN rbd_StationsExams se ON sw.StationsExamsID = se.StationsExamsID
	        JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
	        WHERE se.ExamGlobalID IN (:ExamGlobalIds) 
                AND sw.SWorkerPositionID = :WorkerPosition
                {2}
	        GROUP BY sw.StationId
        ) AS sw ON sw.StationID = s.StationID
        LEFT JOIN 
        (
	        SELECT sw.StationId, COUNT(DISTINCT CAST( sw.StationWorkerID AS VARCHAR(38))) AS WorkerCount
	        FROM rbd_StationWorkerOnExam sw
	        JOIN rbd_StationsExams se ON sw.StationsExamsID = se.StationsExamsID
	        JOIN dat_Exams e ON se.ExamGlobalID = e.ExamGlobalID
	        WHERE se.ExamGlobalID IN (:ExamGlobalIds) 
                AND sw.SWorkerPositionID = :WorkerPosition                
	        GROUP BY sw.StationId
        ) AS sw1 ON sw1.StationID = s.StationID
        JOIN rbd_StationsExams se ON se.StationID = s.StationID 
        JOIN dat_Exams ee ON ee.ExamGlobalID = se.ExamGlobalID
        LEFT JOIN rbd_StationsExamsProperties sep5 on sep5.StationsExamsID = se.StationsExamsID and sep5.PropertyType = :IsMixedLingvo
        where s.DeleteType = 0 
			and se.ExamGlobalID in (:ExamGlobalIds)
			{0} {1} {3}
        group by s.StationID, s.StationCode, s.StationName,s.GovernmentID,s.SchoolFK,ParticipantCount,AuditoryCount,sw.WorkerCount, 
               sw1.WorkerCount, sefc.StationExamGiaFormCount, sec.StationExamCount,sap.PreparationAuditoryCount,sap.PreparationAuditoryVolume,
                sav.VoiceAuditoryCount
        ORDER BY s.StationCode, ParticipantCount DESC, AuditoryCount desc ";
                
            }
        }

        /// <summary>
        /// AreaIds and GovernmentIds must be non-null, because their Length is read here.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentIds.Length > 0, " and s.GovernmentID IN (:GovernmentIds) ");
            SetStrParam(1, AreaIds.Length > 0, " and s.AreaID IN (:AreaIds) ");
            // The role condition lands only in the sw subquery, so WorkerCountIgnoreRoles is
            // unaffected.
            SetStrParam(2, SWorkerRoleId.HasValue, " and sw.SWorkerRoleID = :SWorkerRoleId ");
            // Always set. False keeps station exams with no property row or value 0, and true
            // keeps those with value 1.
            SetStrParam(3, string.Format(" and coalesce(sep5.PropertyValue, 0) = {0} ", MixedLingvo ? 1 : 0));
        }

        #region Parameters

        [Parameter]
        public WorkerRoleCode? SWorkerRoleId
        {
            get { return sworkerRoleID; }
            set { sworkerRoleID = value; }
        }

        /// <summary>
        /// Position whose workers both sw and sw1 count.
        /// </summary>
        [Parameter]
        public WorkerPositionCode WorkerPosition { get; set; }

        [Parameter]
        public Guid[] AreaIds { get; set; }

        [Parameter]
        public Guid[] GovernmentIds { get; set; }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public int[] VoiceExamGlobalIds { get; set; }

        /// <summary>
        /// Read-only list that splits voice subjects from the rest in the auditorium counts.
        /// </summary>
        [Parameter]
        public int[] VoiceSubjectCodes
        {
            get
            {
                return DatSubjectsExtensions.VoiceSubjectCodes;
            }
        }

        /// <summary>
        /// Read only by sefc and sec.
        /// </summary>
        [Parameter]
        public string ExamDate { get; set; }

        [Parameter]
        public StationExamPropertyType IsMixedLingvo
        {
            get
            {
                return StationExamPropertyType.IsMixedLingvo;
            }
        }

        /// <summary>
        /// Not bound as a parameter; BeforeGetQuery writes it into {3} as 1 or 0.
        /// </summary>
        public bool MixedLingvo { get; set; }


        #endregion
    }
}
