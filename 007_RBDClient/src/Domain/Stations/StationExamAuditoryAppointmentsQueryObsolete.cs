/*
 * Builds a station-level report of auditorium capacity and seat allocation for the selected exams
 * on one exam date, with one row per station-exam pair. The constructor records the filter
 * choices. BeforeGetQuery turns the boolean flags and the non-empty id lists into SQL fragments
 * for the numbered {n} slots of the Query text. The [Parameter] properties carry values whose
 * names match the :name placeholders. The SQL totals non-bad places per station, splits them into
 * execute-verbal and preparation-verbal capacity, sums places already assigned through
 * rbd_StationExamAuditory, counts participants and decides whether each station is locked.
 */
namespace RBD.Client.Domain.Stations
{
    using System;
    using RBD.Client.Common.Entity;
    using RBD.Client.Components;
    using RBD.Common.Enums;
    using RBD.Client.Domain.QueryObject;

    /// <summary>
    /// Marked obsolete; private setters fix every input at construction, so its behaviour lies only
    /// in the SQL text and in how BeforeGetQuery fills its slots.
    /// </summary>
    [Obsolete]
    public class StationExamAuditoryAppointmentsQueryObsolete : ReportBaseQuery<AuditoriumExamsApointmentEntity>
    {
        /// <summary>
        /// Stores the filters unchanged except TestTypeCode. governmentIds and areasIds must not be
        /// null, because BeforeGetQuery reads their Length; a length of zero passes false as the
        /// condition for that slot's fragment. exams and examDate feed the IN (:ExamGlobalID) and
        /// :ExamDate conditions throughout the query.
        /// </summary>
        public StationExamAuditoryAppointmentsQueryObsolete(int[] exams, string examDate, Guid[] governmentIds, Guid[] areasIds, bool excludeSpec, bool limitAuditoriumsOnly, bool videoControlOnly, bool excludeExecuteAuditorium, bool gveAuditoryOnly, TestTypeCode? testTypeCode)
        {
            ExamGlobalID = exams;
            ExamDate = examDate;
            GovernmentIds = governmentIds;
            AreasIds = areasIds;
            LimitAuditoriumsOnly = limitAuditoriumsOnly;
            VideoControlOnly = videoControlOnly;
            ExcludeExecuteAuditorium = excludeExecuteAuditorium;
            ExcludeSpec = excludeSpec;
            GveAuditoryOnly = gveAuditoryOnly;
            // With no test type, 0 is bound to :TestTypeCode, so the lock subquery t then matches
            // only exams whose TestTypeCode column equals 0.
            TestTypeCode = testTypeCode.HasValue ? (int)testTypeCode.Value : 0;
        }

        /// <summary>
        /// Each row is one rbd_StationsExams entry whose exam falls on :ExamDate and is listed in
        /// :ExamGlobalID. Station columns come from subquery s, whose Volume counts non-bad places
        /// in non-deleted auditoriums after the {0}, {1}, {8}, {10} and {12} filters. Because
        /// places are inner-joined there and s is inner-joined to se, a station with no places left
        /// after those filters drops out of the result entirely.
        /// </summary>
        protected override string Query
        {
            // Capacity and usage come in pairs. es counts execute-verbal places whose PlaceType is
            // :placeVerbal, and ps counts every non-bad place in preparation-verbal auditoriums.
            // aeva and apva sum the PlacesCount already assigned to the same station-exam, split
            // by IsPreparation, where NULL counts as not preparation in aeva. These four are
            // wrapped in coalesce, so a missing side reads 0. A, eva and pva instead group by
            // station over all selected exams and have no coalesce, so they stay NULL when nothing
            // is assigned.
            get
            {
                // need and TooMatch compute the same figure: assigned places of the station-exam
                // (T, with missing rows summed as 0) minus distinct participants on it. need is
                // joined only when that figure is negative, and TooMatch only when it is positive.
                // Example: 30 places and 35 participants give -5, so PlacesNeeded is -5 and
                // PlacesTooMatch is forced to 0. With 25 participants the figure is 5, so
                // PlacesNeeded is NULL and PlacesTooMatch is 5, and an exact match leaves both
                // NULL. DISTINCT matters because the extra rbd_StationExamAuditory join repeats
                // each participant once per assigned auditorium.
                return @"SELECT
                se.StationsExamsID as tmp_StationsExamsID,
                ex.ExamGlobalID as tmp_ExamGlobalID,
                s.StationID as StationID,
                s.StationCode,
                s.StationName,
                s.Volume,
                coalesce(es.TotalExecuteVerbalVolume,0)  as TotalExecuteVerbalVolume,
                coalesce(aeva.PlacesCount,0) as UsedExecuteVerbalVolume,                
                coalesce(ps.TotalPrepareVerbalVolume,0) as TotalPrepareVerbalVolume,
                coalesce(apva.PlacesCount,0) as UsedPrepareVerbalVolume,                
                pva.AuditoryCount as PrepareVerbalAuditoriumCount,
                pva.PlacesCount as AppPrepareVerbalVolume,
                eva.AuditoryCount as ExecuteVerbalAuditoriumCount,
                eva.PlacesCount as AppExecuteVerbalVolume,
                CASE
		            WHEN se.LockOnStation = 1 THEN 1
		            WHEN t.StationID IS NULL THEN 0 
		            ELSE 1 END as StationLocked,
	            pes.tmp_AppliedParticipantsCount as tmp_AppliedParticipantsCount,
                pesTotal.tmp_AppliedParticipantsCount as tmp_AppliedParticipantsTotal,
                PlacesNeeded,                
                CASE WHEN PlacesNeeded < 0 THEN 0 ELSE PlacesTooMatch END AS PlacesTooMatch,
                A.PlacesCount as tmp_AppliedAuditoriumsPCnt,
	            A.AuditoryCount AS tmp_AppliedAuditoriumsCount
            FROM rbd_StationsExams se 
            INNER JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
            JOIN 
            (  
	            SELECT 
		            s.StationID,
		            s.StationCode,
		            s.StationName,
                    s.AreaID,
		            count(CAST(pl.PlacesID AS VARCHAR(38))) Volume
	            FROM rbd_Stations s 
	            left JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0 
                JOIN rbd_Places pl ON pl.AuditoriumID = a.AuditoriumID AND pl.IsBad = 0
                WHERE s.DeleteType = 0 {1} {0} {8} {10} {12}
                GROUP BY s.StationID, s.StationCode, s.StationName, s.AreaID, s.GovernmentID
            ) s ON se.StationID = s.StationID
            left outer join 
            (
				select 
					s.StationID,
					COUNT(cast(epl.PlacesID As varchar(38))) TotalExecuteVerbalVolume
				FROM rbd_Stations s 
				join rbd_Auditoriums a on s.StationID = a.StationID and a.DeleteType = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ":executeVerbal") + @"
                join rbd_Places epl on epl.AuditoriumID = a.AuditoriumID and epl.IsBad = 0 and epl.PlaceType=:placeVerbal
                WHERE s.DeleteType = 0 {0}{1}{8}
                GROUP BY s.StationID
            ) es on se.StationID = es.StationID
            left outer join
            (
				select 
					cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
					se.StationsExamsID
				from rbd_StationExamAuditory sea
				INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID and " + SqlHelper.FlagIsSet("a1.ExamForm", ":executeVerbal") + @"
				join rbd_StationsExams se on sea.StationsExamsID = se.StationsExamsID
				join dat_Exams e on se.ExamGlobalID = e.ExamGlobalID and e.ExamDate = :ExamDate
				WHERE a1.DeleteType = 0 
					and coalesce(sea.IsPreparation,0) =0 
                    {2} {9}
				GROUP BY se.StationsExamsID
            )as aeva on aeva.StationsExamsID = se.StationsExamsID
            left outer join
            (
				select 
					s.StationID,
					COUNT(cast(ppl.PlacesID As varchar(38))) TotalPrepareVerbalVolume
				FROM rbd_Stations s 
				join rbd_Auditoriums a on s.StationID = a.StationID and a.DeleteType = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ":preparationVerbal") + @" 
                join rbd_Places ppl on ppl.AuditoriumID = a.AuditoriumID and ppl.IsBad = 0 
                WHERE s.DeleteType = 0 {0}{8}
                GROUP BY s.StationID
            )ps on se.StationID = ps.StationID
            left outer join
            (
				select 
					cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
					se.StationsExamsID
				from rbd_StationExamAuditory sea
				INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID and " + SqlHelper.FlagIsSet("a1.ExamForm", ":preparationVerbal") + @" 
				join rbd_StationsExams se on sea.StationsExamsID = se.StationsExamsID
				join dat_Exams e on se.ExamGlobalID = e.ExamGlobalID and e.ExamDate = :ExamDate
				WHERE a1.DeleteType = 0 
					and sea.IsPreparation = 1					 {9}
				GROUP BY se.StationsExamsID
            )as apva on se.StationsExamsID = apva.StationsExamsID
            LEFT OUTER JOIN 
            (
                SELECT cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
                        count(distinct CAST(sea.AuditoriumID AS VARCHAR(38))) AS AuditoryCount, 
                        se.StationID
                FROM rbd_StationExamAuditory sea 
                    INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID				
                    JOIN  rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                WHERE a1.DeleteType = 0 AND se.ExamGlobalID in (:ExamGlobalID) {2} {9}
                GROUP BY se.StationID
            ) AS A on A.StationID = se.StationID
            LEFT OUTER JOIN 
            (
                SELECT cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
                        count(distinct CAST(sea.AuditoriumID AS VARCHAR(38))) AS AuditoryCount, 
                        se.StationID
                FROM rbd_StationExamAuditory sea 
                    INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID	and " + SqlHelper.FlagIsSet("a1.ExamForm", ":executeVerbal") + @" 
                    JOIN  rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                WHERE a1.DeleteType = 0 AND se.ExamGlobalID in (:ExamGlobalID)   
					and coalesce(sea.IsPreparation, 0) = 0
					{2} {9}
                GROUP BY se.StationID
            ) AS eva on eva.StationID = se.StationID
            LEFT OUTER JOIN
            (
                SELECT cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
                        count(distinct CAST(sea.AuditoriumID AS VARCHAR(38))) AS AuditoryCount, 
                        se.StationID
                FROM rbd_StationExamAuditory sea 
                    INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID	and " + SqlHelper.FlagIsSet("a1.ExamForm", ":preparationVerbal") + @" 
                    JOIN  rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                WHERE a1.DeleteType = 0 AND se.ExamGlobalID in (:ExamGlobalID)   
					and sea.IsPreparation = 1
					 {9}
                GROUP BY se.StationID
            ) AS pva on pva.StationID = se.StationID
            left JOIN
            (
               select pes.StationsExamsID, pes.ExamGlobalID, COUNT(CAST(pes.ParticipantsExamsOnStationID AS varchar(38))) as tmp_AppliedParticipantsCount
               from rbd_ParticipantsExamsOnStation pes {3}
               group by pes.StationsExamsID, pes.ExamGlobalID
            ) pes on se.StationsExamsID = pes.StationsExamsID AND se.ExamGlobalID = pes.ExamGlobalID
            Left JOIN
            (
               select pes.StationsExamsID, pes.ExamGlobalID, COUNT(CAST(pes.ParticipantsExamsOnStationID AS varchar(38))) as tmp_AppliedParticipantsCount
               from rbd_ParticipantsExamsOnStation pes
               group by pes.StationsExamsID, pes.ExamGlobalID
            ) pesTotal on se.StationsExamsID = pesTotal.StationsExamsID AND se.ExamGlobalID = pesTotal.ExamGlobalID
            LEFT outer JOIN 
            (
				SELECT  se.StationID, 
						CAST(T.PlacesCount -
						COUNT(DISTINCT CAST(pes.ParticipantsExamsOnStationID AS varchar(38))) AS int) AS PlacesNeeded, 
						se.ExamGlobalID
				FROM rbd_ParticipantsExamsOnStation pes
                {7}
				JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
                join rbd_Stations s on s.StationID = se.StationID
                {4}
                {5}
				LEFT OUTER JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
				LEFT outer join(
					SELECT SUM(COALESCE(sea.PlacesCount, 0)) as PlacesCount,
							se.StationsExamsID, se.ExamGlobalID
					FROM rbd_StationsExams se 
						LEFT OUTER JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
						LEFT OUTER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID AND a1.DeleteType = 0
					WHERE se.ExamGlobalID in (:ExamGlobalID) {11}
					GROUP BY se.StationsExamsID,  se.ExamGlobalID
				) T ON pes.StationsExamsID = T.StationsExamsID
				WHERE se.ExamGlobalID in (:ExamGlobalID)
				GROUP BY se.StationID, se.ExamGlobalID, T.PlacesCount
            ) as need ON need.StationID = s.StationID AND need.ExamGlobalID=se.ExamGlobalID AND need.PlacesNeeded < 0
            LEFT outer JOIN 
            (
				SELECT  se.StationID, 
						CAST(T.PlacesCount -
						COUNT(DISTINCT CAST(pes.ParticipantsExamsOnStationID AS varchar(38))) AS int) AS PlacesTooMatch, 
						se.ExamGlobalID
				FROM rbd_ParticipantsExamsOnStation pes
                {7}
				JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
                join rbd_Stations s on s.StationID = se.StationID
                {4}
                {5}
				LEFT OUTER JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
				LEFT outer join(
					SELECT SUM(COALESCE(sea.PlacesCount, 0)) PlacesCount,
							se.StationsExamsID, se.ExamGlobalID
					FROM rbd_StationsExams se 
						LEFT OUTER JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
						LEFT OUTER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID AND a1.DeleteType = 0
					WHERE se.ExamGlobalID in (:ExamGlobalID) {11}
					GROUP BY se.StationsExamsID,  se.ExamGlobalID
				) T ON pes.StationsExamsID = T.StationsExamsID
				WHERE se.ExamGlobalID in (:ExamGlobalID)
				GROUP BY se.StationID, se.ExamGlobalID, T.PlacesCount
            ) as TooMatch ON TooMatch.StationID = s.StationID AND TooMatch.ExamGlobalID=se.ExamGlobalID  AND TooMatch.PlacesTooMatch > 0
            LEFT OUTER JOIN 
            (
                  SELECT    se.StationID
                  FROM      orl_ParticipantsExamPStation peps
                  JOIN      rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
                  left join dat_Exams ex1 on se.ExamGlobalID = ex1.ExamGlobalID
                  WHERE   ex1.ExamDate = :ExamDate and  peps.StationsExamsID = se.StationsExamsID
                        and ex1.TestTypeCode = :TestTypeCode
                 
                  union all
                    
	              SELECT    se.StationID
                  FROM      rbd_ParticipantsExamPStation peps
                  JOIN  rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
                  left join dat_Exams ex1 on se.ExamGlobalID = ex1.ExamGlobalID
                  WHERE   ex1.ExamDate = :ExamDate and  peps.StationsExamsID = se.StationsExamsID
                        and ex1.TestTypeCode = :TestTypeCode
                 
                  union all
                 
                  SELECT    se.StationID
                  FROM      rbd_StationWorkerOnExam sub_se
                  JOIN  rbd_StationsExams se ON sub_se.StationsExamsID = se.StationsExamsID
                  left join dat_Exams ex1 on se.ExamGlobalID = ex1.ExamGlobalID
                  WHERE  ex1.ExamDate = :ExamDate and sub_se.StationExamAuditoryID IS NOT NULL
                            AND sub_se.StationsExamsID = se.StationsExamsID
                            and ex1.TestTypeCode = :TestTypeCode
                ) as t ON t.StationID = s.StationID
             {4} {5}
                
            WHERE ex.ExamDate = :ExamDate AND se.ExamGlobalID in (:ExamGlobalID) {6}";
            }
        }

        /// <summary>
        /// The first argument is the {n} slot the fragment fills. Fragments must use the alias of
        /// the subqueries where that slot appears: a in the station and capacity subqueries, and a1
        /// in the assignment and T subqueries.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            // {0} appears in s, es and ps, so the government filter narrows station Volume and
            // both verbal capacity totals but not the assignment sums.
            SetStrParam(0, GovernmentIds.Length > 0, " and s.GovernmentID in (:GovernmentIds) ");
            // Both flags share the LimitPotencial slots, and ExcludeSpec wins when both are set.
            // For example, ExcludeSpec true gives LimitPotencial= 0, while LimitAuditoriumsOnly
            // alone gives 1. {1} is used in s and es, and {2} in aeva, A and eva, so the
            // preparation figures ps, apva and pva are not filtered by it.
            if (ExcludeSpec || LimitAuditoriumsOnly)
            {
                SetStrParam(1, String.Format(" and a.LimitPotencial= {0} ", (ExcludeSpec ? 0 : 1)));
                SetStrParam(2, String.Format(" and a1.LimitPotencial= {0} ", (ExcludeSpec ? 0 : 1)));
            }
            if (LimitAuditoriumsOnly)
            {
                // {3} restricts only the pes count to limited-potential participants. As a result,
                // tmp_AppliedParticipantsCount can be lower than tmp_AppliedParticipantsTotal,
                // which pesTotal counts without any filter.
                SetStrParam(3, @"INNER JOIN rbd_ParticipantsExams pe1 ON pe1.ParticipantsExamsID = pes.ParticipantsExamsID
			                    INNER JOIN rbd_Participants p1 ON pe1.ParticipantID = p1.ParticipantID AND p1.LimitPotencial = 1");
                // {4} is placed in need, TooMatch and after the t join in the outer query. It
                // keeps only stations that have a non-deleted limited-potential auditorium.
                SetStrParam(4, @" JOIN rbd_Auditoriums a1 ON s.StationID = a1.StationID AND a1.DeleteType = 0 AND a1.LimitPotencial=1 ");
            }
            // Slot 5 declares its own alias a2, so it can stand beside slot 4's a1 when both
            // LimitAuditoriumsOnly and ExcludeSpec are set.
            SetStrParam(5, ExcludeSpec, " JOIN rbd_Auditoriums a2 ON s.StationID = a2.StationID AND a2.DeleteType = 0 AND a2.LimitPotencial=0");
            // {6} appears only in the outer WHERE, so the area filter removes whole rows without
            // changing any per-station totals.
            SetStrParam(6, AreasIds.Length > 0, " and s.AreaID in (:AreasIds) ");
            // {7} narrows the participant count in need and TooMatch to limited-potential
            // participants; the place sums in T are not narrowed by it.
            SetStrParam(7, LimitAuditoriumsOnly, @" JOIN rbd_ParticipantsExams pe ON pes.ParticipantsExamsID = pe.ParticipantsExamsID
					                                JOIN rbd_Participants p ON p.ParticipantID = pe.ParticipantID AND p.LimitPotencial=1 ");
            if (VideoControlOnly)
            {
                // {8} restricts s, es and ps to video-controlled auditoriums. {9} does the same
                // for the a1-based assignment subqueries aeva, apva, A, eva and pva.
                SetStrParam(8, " and a.VideoControl = 1 ");
                SetStrParam(9, " and a1.VideoControl = 1 ");
            }
            if (ExcludeExecuteAuditorium)
            {
                // {10} affects only station Volume in s, and {11} only the place sums T in need
                // and TooMatch. Both compare the whole ExamForm value, whereas the query's
                // SqlHelper.FlagIsSet tests check a flag within it.
                SetStrParam(10, String.Format(" and a.ExamForm != {0} ", ((int)ExamForm.Voice)));
                SetStrParam(11, String.Format(" and a1.ExamForm != {0} ", ((int)ExamForm.Voice)));
            }
            // {12} appears only in s, so GveAuditoryOnly limits station Volume while the verbal
            // capacity and assignment figures keep every auditorium form.
            SetStrParam(12, GveAuditoryOnly, String.Format(" and a.ExamForm = {0} ", ((int)ExamForm.GVE9)));
        }

        [Parameter]
        public Guid[] GovernmentIds { get; private set; }
        [Parameter]
        public Guid[] AreasIds { get; private set; }

        /// <summary>
        /// Used by the outer row filter and by the A, eva, pva, need and TooMatch subqueries. aeva
        /// and apva rely on :ExamDate and the StationsExamsID join instead.
        /// </summary>
        [Parameter]
        public int[] ExamGlobalID { get; private set; }

        [Parameter]
        public string ExamDate { get; private set; }
        /// <summary>
        /// Used only in subquery t. StationLocked is 1 when the station-exam has LockOnStation = 1.
        /// It is also 1 when any of three sources has a row for the station on :ExamDate with this
        /// test type: participant placements in orl_ParticipantsExamPStation or
        /// rbd_ParticipantsExamPStation, or a worker in rbd_StationWorkerOnExam tied to an
        /// auditorium.
        /// </summary>
        [Parameter]
        public int TestTypeCode { get; private set; }

        /// <summary>
        /// These read-only values are named to match :executeVerbal, :preparationVerbal and
        /// :placeVerbal in the SQL, so the enum values are supplied as parameters rather than
        /// written into the text.
        /// </summary>
        [Parameter]
        public int executeVerbal { get { return ((int)ExamForm.Voice); } }
        [Parameter]
        public int preparationVerbal { get { return ((int)ExamForm.Preparation); } }
        [Parameter]
        public int placeVerbal { get { return ((int)PlaceType.Verbal); } }

        /// <summary>
        /// These flags carry no [Parameter] attribute; BeforeGetQuery reads them only to choose SQL
        /// fragments.
        /// </summary>
        public bool ExcludeSpec { get; private set; }

        public bool LimitAuditoriumsOnly { get; private set; }

        public bool VideoControlOnly { get; private set; }

        public bool ExcludeExecuteAuditorium { get; private set; }

        public bool GveAuditoryOnly { get; private set; }
    }
}
