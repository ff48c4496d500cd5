/*
 * Builds a per-station report for a set of exams that compares auditorium capacity with places
 * already assigned, and adds lock state and participant counts. Query returns SQL whose {n}
 * placeholders match the indexes passed to SetStrParam in BeforeGetQuery. The [Parameter]
 * properties share their names with the :Name placeholders, and the read-only ones supply fixed
 * enum values. The plain bool properties are not parameters; they only choose which auditorium,
 * station and mixed-language filters go into the text.
 */
using System;
using RBD.Client.Components;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.Auditory
{
    public class StationExamAuditoryAppointmentsQuery : ReportBaseQuery<AuditoriumExamsApointmentEntity>
    {        
        /// <summary>
        /// Placeholders {2}, {4}, {5} and {6} filter the auditorium alias a in every auditorium
        /// subquery and in the final exists, so capacity, usage and station selection all see the
        /// same auditoriums. {0}, {1} and {7} filter only the outer rows. {8} sits inside the
        /// participant count. In pes, participants join only when LimitPotencial = 1, so
        /// tmp_ParticipantsLimitCount counts those, while tmp_AppliedParticipantsTotal counts every
        /// assignment row of the station exam.
        /// </summary>
        protected override string Query
        {
            // vol counts only places with IsBad = 0 in auditoriums with DeleteType = 0. A place is
            // execute-verbal when its auditorium has the ExecuteVerbal flag and the place type is
            // PlaceVerbal. It is prepare-verbal when the PreparationVerbal flag is set, and
            // written when neither flag is set. A place can therefore add to both verbal totals.
            get
            {
                // StationLocked is 1 when the station exam has LockOnStation = 1, or when the
                // station has rows in either participant-distribution table for an exam with the
                // given ExamDate and TestTypeCode; otherwise it is 0. aeva and pva read
                // VoiceExamGlobalIds, while waeva and weva read ExamGlobalIds. aeva matches rows
                // by station and by SqlHelper.Mod of subject code with 20, and skips the value 2.
                // ReservedPlaceCount is NULL rather than 0 when nothing is assigned, unlike the
                // coalesced Used* columns.
                return @"select distinct se.StationsExamsID as tmp_StationsExamsID,
	se.ExamGlobalID as tmp_ExamGlobalID,
    s.StationID as StationID,
    s.StationCode,
    s.StationName,
    vol.Volume,
    vol.TotalExecuteVerbalVolume,
    coalesce(aeva.UsedExecuteVerbalVolume, 0) as UsedExecuteVerbalVolume,
	coalesce(waeva.PlacesCount,0) as UsedWrittenVolume,
    vol.TotalPrepareVerbalVolume,
    vol.TotalWrittenVolume,
	coalesce(aeva.PreparationPlacesCount,0) as UsedPrepareVerbalVolume,
    
    pva.PrepareVerbalAuditoriumCount,
    pva.AppPrepareVerbalVolume,
    pva.ExecuteVerbalAuditoriumCount,
    pva.AppExecuteVerbalVolume,
    weva.WrittenAuditoriumCount,
    weva.AppWrittenVolume,
	
    CASE WHEN se.LockOnStation = 1 THEN 1
		WHEN t.StationID IS NULL THEN 0 
		ELSE 1 END as StationLocked,
		
	pes.tmp_AppliedParticipantsCount,
	pes.tmp_AppliedParticipantsTotal,
    pes.tmp_ParticipantsLimitCount,
	
	(select cast(SUM(sea.PlacesCount) as int)
	from rbd_StationExamAuditory sea
	where sea.StationsExamsID = se.StationsExamsID) as ReservedPlaceCount,

    pva.tmp_AppliedAuditoriumsCount,
    pva.tmp_AppliedAuditoriumsPCnt

from rbd_StationsExams se
join rbd_Stations s on s.StationID = se.StationID
join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
left join rbd_StationsExamsProperties sep5 on sep5.StationsExamsID = se.StationsExamsID and sep5.PropertyType = :IsMixedLingvo
LEFT OUTER JOIN 
(
      SELECT    se.StationID
      FROM      orl_ParticipantsExamPStation peps
      JOIN      rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
      join dat_Exams ex1 on se.ExamGlobalID = ex1.ExamGlobalID
      WHERE   ex1.ExamDate = :ExamDate and ex1.TestTypeCode = :TestTypeCode
     
      union 
        
      SELECT    se.StationID
      FROM      rbd_ParticipantsExamPStation peps
      JOIN  rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
      join dat_Exams ex1 on se.ExamGlobalID = ex1.ExamGlobalID
      WHERE   ex1.ExamDate = :ExamDate and ex1.TestTypeCode = :TestTypeCode
    ) as t ON t.StationID = s.StationID

left outer join 
(
	select a.StationID,
		cast(COUNT(*) as int) as Volume,
		cast(SUM(case when " + SqlHelper.FlagIsSet("a.ExamForm", ":ExecuteVerbal") + @" and p.PlaceType = :PlaceVerbal then 1 else 0 end) as int) as TotalExecuteVerbalVolume,
		cast(SUM(case when " + SqlHelper.FlagIsSet("a.ExamForm", ":PreparationVerbal") + @"  then 1 else 0 end) as int) as TotalPrepareVerbalVolume,
		cast(SUM(case when " + SqlHelper.FlagIsNotSet("a.ExamForm", ":ExecuteVerbal") + @" and " + SqlHelper.FlagIsNotSet("a.ExamForm", ":PreparationVerbal") + @" then 1 else 0 end) as int) as TotalWrittenVolume
	FROM rbd_Auditoriums a
    join rbd_Places p on p.AuditoriumID = a.AuditoriumID
    WHERE a.DeleteType = 0
		and p.IsBad = 0
        {2} {4} {5} {6}
    GROUP BY a.StationID
) vol on se.StationID = vol.StationID

left outer join
(
	select 
		cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
		se.StationsExamsID
	from rbd_StationExamAuditory sea
	INNER JOIN rbd_Auditoriums a ON sea.AuditoriumID = a.AuditoriumID 
	join rbd_StationsExams se on sea.StationsExamsID = se.StationsExamsID
	WHERE se.ExamGlobalID in (:ExamGlobalIds)
        {2} {4} {5} {6}
	GROUP BY se.StationsExamsID
) as waeva on waeva.StationsExamsID = se.StationsExamsID

left outer join
(
	select se2.StationID,
        e.SubjectCode,
		cast(sum(case when coalesce(sea.IsPreparation, 0) = 0 then sea.PlacesCount else 0 end) as int) AS UsedExecuteVerbalVolume,
		cast(sum(case when sea.IsPreparation = 1 then sea.PlacesCount else 0 end) as int) AS PreparationPlacesCount
	from rbd_StationExamAuditory sea
	JOIN rbd_Auditoriums a ON sea.AuditoriumID = a.AuditoriumID
	join rbd_StationsExams se2 on sea.StationsExamsID = se2.StationsExamsID
    join dat_Exams e on e.ExamGlobalId = se2.ExamGlobalId
	WHERE se2.ExamGlobalID in (:VoiceExamGlobalIds)
        {2} {4} {5} {6}
	GROUP BY se2.StationID, e.SubjectCode
) as aeva on aeva.StationID = se.StationID and " + SqlHelper.Mod("e.SubjectCode", 20) + " = " + SqlHelper.Mod("aeva.SubjectCode", 20) + " and " + SqlHelper.Mod("aeva.SubjectCode", 20) + @" != 2

left JOIN
(
   select pes.StationsExamsID, 
		cast(sum(case when {8} = 1 then 1 else 0 end) as int) as tmp_AppliedParticipantsCount,
		cast(COUNT(*) as int) as tmp_AppliedParticipantsTotal,
        cast(sum(case when p.LimitPotencial = 1 then 1 else 0 end) as int) as tmp_ParticipantsLimitCount
   from rbd_ParticipantsExamsOnStation pes 
   LEFT JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = pes.ParticipantsExamsID
   LEFT JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID AND p.LimitPotencial = 1
   group by pes.StationsExamsID
) pes on se.StationsExamsID = pes.StationsExamsID

LEFT OUTER JOIN
(
    SELECT se2.StationID,
		cast(SUM(sea.PlacesCount) as int) AS tmp_AppliedAuditoriumsPCnt,
        cast(count(distinct sea.AuditoriumID) as int) AS tmp_AppliedAuditoriumsCount, 
		cast(SUM(case when " + SqlHelper.FlagIsSet("a.ExamForm", ":PreparationVerbal") + @" and sea.IsPreparation = 1 then sea.PlacesCount else 0 end) as int) AS AppPrepareVerbalVolume,
        cast(Count(distinct case when " + SqlHelper.FlagIsSet("a.ExamForm", ":PreparationVerbal") + @" and sea.IsPreparation = 1 then sea.AuditoriumID else null end) as int) AS PrepareVerbalAuditoriumCount,
		cast(SUM(case when " + SqlHelper.FlagIsSet("a.ExamForm", ":ExecuteVerbal") + @" and coalesce(sea.IsPreparation, 0) = 0 then sea.PlacesCount else 0 end) as int) AS AppExecuteVerbalVolume,
        cast(Count(distinct case when " + SqlHelper.FlagIsSet("a.ExamForm", ":ExecuteVerbal") + @" and coalesce(sea.IsPreparation, 0) = 0 then sea.AuditoriumID else null end) as int) AS ExecuteVerbalAuditoriumCount
    FROM rbd_StationExamAuditory sea 
    INNER JOIN rbd_Auditoriums a ON sea.AuditoriumID = a.AuditoriumID
    JOIN  rbd_StationsExams se2 ON sea.StationsExamsID = se2.StationsExamsID
    WHERE se2.ExamGlobalID in (:VoiceExamGlobalIds)
        {2} {4} {5} {6}
    GROUP BY se2.StationID
) AS pva on pva.StationID = se.StationID

LEFT OUTER JOIN 
(
    SELECT se2.StationID,
		cast(SUM(sea.PlacesCount) as int) AS AppWrittenVolume,
        cast(count(distinct sea.AuditoriumID) as int) AS WrittenAuditoriumCount
    FROM rbd_StationExamAuditory sea 
    JOIN rbd_Auditoriums a ON sea.AuditoriumID = a.AuditoriumID	
    JOIN  rbd_StationsExams se2 ON sea.StationsExamsID = se2.StationsExamsID
    WHERE se2.ExamGlobalID in (:ExamGlobalIds)   
        {2} {4} {5} {6}
    GROUP BY se2.StationID
) AS weva on weva.StationID = se.StationID

where se.ExamGlobalID in (:ExamGlobalIds) {0} {1} {7}
    and exists(select * 
		from rbd_Auditoriums a 
		where a.StationID = s.StationID
            {2} {4} {5} {6})";
            }
        }

        /// <summary>
        /// Each call targets the placeholder with the same index. GovernmentIds and AreasIds must
        /// be non-null, because their Length is read here.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentIds.Length > 0, " and s.GovernmentID in (:GovernmentIds) ");
            SetStrParam(1, AreasIds.Length > 0, " and s.AreaID in (:AreasIds) ");
            // ExcludeSpec wins over LimitAuditoriumsOnly: with both true the text is
            // LimitPotencial = 0, and with only LimitAuditoriumsOnly true it is = 1.
            SetStrParam(2, ExcludeSpec || LimitAuditoriumsOnly, string.Format(" and a.LimitPotencial = {0} ", ExcludeSpec ? 0 : 1));
            SetStrParam(4, VideoControlOnly, " and a.VideoControl = 1 ");
            // The comparison is on the exact integer, so an ExamForm value that combines Voice
            // with other bits is not equal and is kept.
            SetStrParam(5, ExcludeExecuteAuditorium, string.Format(" and a.ExamForm != {0} ", Convert.ToInt32(ExamForm.Voice)) );
            SetStrParam(6, GveAuditoryOnly, string.Format(" and a.ExamForm = {0} ", Convert.ToInt32(ExamForm.Gve)));
            // Always set. With MixedLingvo false, station exams without an IsMixedLingvo property
            // row count as 0 and are kept. With true, only rows whose value is 1 are kept.
            SetStrParam(7, string.Format(" and coalesce(sep5.PropertyValue, 0) = {0} ", MixedLingvo ? 1 : 0));
            // If {8} becomes p.LimitPotencial, the sum counts participants with the limit flag. If
            // it becomes 1, the sum equals tmp_AppliedParticipantsTotal.
            SetStrParam(8, LimitAuditoriumsOnly, "p.LimitPotencial", "1");
        }

        [Parameter]
        public Guid[] GovernmentIds { get; set; }

        [Parameter]
        public Guid[] AreasIds { get; set; }

        /// <summary>
        /// Bound to the outer station-exam filter and to the written-usage subqueries waeva and
        /// weva.
        /// </summary>
        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public int[] VoiceExamGlobalIds { get; set; }

        /// <summary>
        /// ExamDate and TestTypeCode are read only by the lock subquery t, which looks at every
        /// exam on that date and test type, not just ExamGlobalIds.
        /// </summary>
        [Parameter]
        public string ExamDate { get; set; }

        [Parameter]
        public TestTypeCode? TestTypeCode { get; set; }

        /// <summary>
        /// Fixed flag passed as :ExecuteVerbal to the SqlHelper.FlagIsSet checks on a.ExamForm.
        /// </summary>
        [Parameter]
        public ExamForm ExecuteVerbal
        {
            get 
            {
                return ExamForm.Voice;
            }
        }

        [Parameter]
        public ExamForm PreparationVerbal
        {
            get
            {
                return ExamForm.Preparation;
            }
        }

        [Parameter]
        public PlaceType PlaceVerbal
        {
            get
            {
                return PlaceType.Education;
            }
        }

        [Parameter]
        public StationExamPropertyType IsMixedLingvo
        {
            get
            {
                return StationExamPropertyType.IsMixedLingvo;
            }
        }

        /// <summary>
        /// This flag and the ones below are turned into literal SQL text by BeforeGetQuery instead
        /// of being bound.
        /// </summary>
        public bool ExcludeSpec { get; set; }

        public bool LimitAuditoriumsOnly { get; set; }

        public bool VideoControlOnly { get; set; }

        public bool ExcludeExecuteAuditorium { get; set; }

        public bool GveAuditoryOnly { get; set; }

        public bool MixedLingvo { get; set; }

    }
}
