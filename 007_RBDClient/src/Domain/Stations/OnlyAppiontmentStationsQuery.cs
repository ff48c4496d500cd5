/*
 * Builds a per-station report for one exam, used to decide where its participants can be seated.
 * The report covers seat capacity by auditorium kind (all, lab, voice, preparation and written),
 * participants already assigned to this exam and to other exams that day, fixed places of other
 * exams, lock status and technology flags. The constructor copies the filter into properties.
 * BeforeGetQuery then fills the numbered slots {0} to {12} in the SQL from those properties. The
 * properties marked [Parameter] match the names prefixed with a colon in the SQL.
 */
using System;
using System.Linq;
using NHibernate;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Common.FilterEntity;
using RBD.Client.Components;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// Запрос для получения списка станций, на которые можно
    /// рассадить участников экзамена (согласно фильтрам)
    /// </summary>
    public class OnlyAppiontmentStationsQuery : ReportBaseQuery<PPEAppointmentEntity>
    {
        public OnlyAppiontmentStationsQuery(PPEAppointmentFilterEntity filter)
        {
            Governments = filter.GovernmentsList;
            Areas = filter.AreasList;
            IsSpecialPlaces = filter.IsSpecialPlaces;
            ShowType = filter.ShowType;
            OnlyLab = filter.OnlyLab;
            ExamId = filter.Exam.ExamGlobalID;
            ExamDate = filter.Exam.ExamDate;
            FormatCode = filter.ExamFormatCode;
            // MixedLingvo and the voice-part lookup both depend on the StandardAndVoice form.
            MixedLingvo = filter.GiaForm == GiaForm.StandardAndVoice;
            if (filter.GiaForm == GiaForm.StandardAndVoice)
            {
                // The id of the linked voice exam is used, falling back to 0 when none is found.
                // With any other form, VoicePartExamId stays 0, so the "not in (:ExamId,
                // :VoicePartExamId)" checks exclude only the main exam.
                VoicePartExamId = filter.Exam.TryFindVoiceExam().Return(x => x.ExamGlobalID, 0);
            }
        }

        protected override string Query
        {
            get
            {
                // Subquery a sums good places per auditorium into Volume. TrueVolume caps each
                // auditorium at 25 before summing: auditoriums of 30 and 10 give Volume 40 and
                // TrueVolume 35. VolumeLab counts only places where {7} holds. Subqueries a1, a2
                // and a3 sum voice auditoriums (PlaceType 1 only), preparation auditoriums, and
                // auditoriums that are neither, which are the written ones. Technologies sums the
                // property types 1, 2 and 4 that are set to '1', so types 1 and 4 give 5.
                return @"SELECT
                l.IsStationLockedInt,
                s.StationID as StationID,
                pa.ParticipantAppiontment,
                poe.ParticipantOtherExam,
                poe_v.ParticipantOtherVoiceExam,                
                s.StationCode AS Code,
                s.StationName AS Name,
                s.SchoolFK AS SchoolBaseStation,
                a.Volume,
                a.VolumeLab,
                a1.Volume as VerbalVolumeOrginal, 
                a2.Volume as PrepareVolume,
                {9}
                fix.FixStationPlaces,
                se.PlacesCount AS FixCount,
				COALESCE(fifteen.LessThanFifteen, 0) as LessThanFifteen,
                a.TrueVolume,
                cast(se.LockOnStation as int) as LockOnStation,
                a3.WrittenVolume,
                ex.SubjectCode,

                cast((SELECT COALESCE(SUM(sep.PropertyType), 0)
	            FROM rbd_StationsExamsProperties sep
	            WHERE sep.StationsExamsID = se.StationsExamsID
		            AND sep.PropertyType IN (1, 2, 4)
		            AND sep.PropertyValue = '1') as int) AS Technologies

            FROM rbd_Stations s
            LEFT JOIN rbd_StationsExams se ON s.StationID = se.StationID AND se.ExamGlobalID =:ExamId            
            LEFT JOIN rbd_StationsExamsProperties sep5 on sep5.StationsExamsID = se.StationsExamsID and sep5.PropertyType = :IsMixedLingvo
            LEFT JOIN dat_Exams ex on ex.ExamGlobalId = se.ExamGlobalId
            {8}
            LEFT JOIN
            (
                select cast(SUM(a.Volume) as integer) AS Volume, 
                    cast(SUM(a.TrueVolume) as integer) AS TrueVolume, 
                    cast(SUM(a.VolumeLab) as integer) AS VolumeLab, 
                    a.StationID {6}
                from (select a.StationID, a.AuditoriumID, 
                    CASE WHEN COUNT(p.IsBad) <= 25 THEN COUNT(p.IsBad) ELSE 25 END AS TrueVolume,
                    COUNT(p.IsBad) AS Volume,
                    COUNT(CASE WHEN {7} THEN p.IsBad ELSE NULL END) AS VolumeLab{6}
                from rbd_Auditoriums a
                JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
                where a.DeleteType = 0 {3}
                GROUP BY a.AuditoriumID, a.StationID{6}) a
                group by a.StationID{6}
            )  a on s.StationID = a.StationID
            LEFT JOIN
            (
                select cast(SUM(a.Volume) as integer) AS Volume,                    
                    a.StationID                     
                from (select a.StationID, 
						a.AuditoriumID,                     
						COUNT(p.IsBad) AS Volume   
                        {6}                 
                from rbd_Auditoriums a
                JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0 and p.PlaceType = 1
                where a.DeleteType = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ExamForm.Voice) + @" {3}
                GROUP BY a.AuditoriumID, a.StationID {6}) a
                group by a.StationID
            )  a1 on s.StationID = a1.StationID            
            LEFT JOIN
            (
                select cast(SUM(a.Volume) as integer) AS Volume,                                        
                    a.StationID                     
                from (select a.StationID, 
						a.AuditoriumID,                     
						COUNT(p.IsBad) AS Volume   
                        {6}                 
                from rbd_Auditoriums a
                JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
                where a.DeleteType = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ExamForm.Preparation) + @" {3}
                GROUP BY a.AuditoriumID, a.StationID {6}) a
                group by a.StationID
            )  a2 on s.StationID = a2.StationID      
            LEFT JOIN
            (
                select cast(SUM(a.Volume) as integer) AS WrittenVolume,                                        
                    a.StationID                     
                from (select a.StationID, 
						a.AuditoriumID,                     
						COUNT(p.IsBad) AS Volume   
                        {6}                 
                from rbd_Auditoriums a
                JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
                where a.DeleteType = 0 
                    and " + SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Voice) + " and " + SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Preparation) + @" {3}
                GROUP BY a.AuditoriumID, a.StationID {6}) a
                group by a.StationID
            )  a3 on s.StationID = a3.StationID                  
            left join (
                 select CAST(sum(lck) AS INTEGER) IsStationLockedInt, StationsExamsID
                    from (
                             SELECT COUNT(peps.Region) as lck, peps.StationsExamsID
                             FROM rbd_ParticipantsExamPStation peps
                             group by  peps.StationsExamsID
                             union all
                             select count(LockOnStation), sub_se.StationsExamsID
                             from rbd_StationsExams sub_se
                             WHERE  LockOnStation = 1
                             group by  sub_se.StationsExamsID
                             union
                             SELECT COUNT(peps.Region) as lck, peps.StationsExamsID
                             FROM orl_ParticipantsExamPStation peps
                             group by  peps.StationsExamsID
                        ) as t
                   group by StationsExamsID
                ) l on l.StationsExamsID = se.StationsExamsID
            left join
            (
                SELECT COUNT(1) AS ParticipantAppiontment, sub_se.StationID
                FROM rbd_StationsExams sub_se
                  JOIN rbd_ParticipantsExamsOnStation sub_pe ON 
                    sub_se.StationsExamsID = sub_pe.StationsExamsID
                  JOIN rbd_ParticipantsExams pe ON sub_pe.ParticipantsExamsID = pe.ParticipantsExamsID
                  JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                WHERE sub_se.ExamGlobalID = :ExamId {5} {11}
                group by sub_se.StationID
            ) pa on pa.StationID = s.StationID
            left join
            (
                SELECT COUNT(distinct pes.ParticipantID) as ParticipantOtherExam, sub_se.StationID
                FROM rbd_StationsExams sub_se
                JOIN rbd_ParticipantsExamsOnStation sub_pe ON 
                    sub_se.StationsExamsID = sub_pe.StationsExamsID
                JOIN rbd_ParticipantsExams pes
                    on pes.ParticipantsExamsID = sub_pe.ParticipantsExamsID
                JOIN rbd_Participants prt 
                    on prt.ParticipantID = pes.ParticipantID
                JOIN dat_Exams e ON e.ExamGlobalID = sub_pe.ExamGlobalID
                      AND e.ExamDate = :ExamDate
                WHERE (e.ExamGlobalID not in (:ExamId, :VoicePartExamId) {10})
                   {4}
                group by sub_se.StationID 
            ) poe on poe.StationID = s.StationID
            left join
            (
                SELECT COUNT(distinct pes.ParticipantID) as ParticipantOtherVoiceExam, sub_se.StationID
                FROM rbd_StationsExams sub_se
                JOIN rbd_ParticipantsExamsOnStation sub_pe ON 
                    sub_se.StationsExamsID = sub_pe.StationsExamsID
                JOIN rbd_ParticipantsExams pes
                    on pes.ParticipantsExamsID = sub_pe.ParticipantsExamsID
                JOIN rbd_Participants prt 
                    on prt.ParticipantID = pes.ParticipantID
                JOIN dat_Exams e ON e.ExamGlobalID = sub_pe.ExamGlobalID
                      AND e.ExamDate = :ExamDate
                WHERE e.ExamGlobalID not in (:ExamId, :VoicePartExamId)
                    AND e.SubjectCode IN (:VoiceSubjectCodes)
                   {4}
                group by sub_se.StationID 
            ) poe_v on poe_v.StationID = s.StationID
            left join            
            (
                    SELECT CAST(sum(se.PlacesCount) AS INTEGER) FixStationPlaces, sub_s.StationID
                    FROM rbd_Stations sub_s 
                    JOIN rbd_StationsExams se ON sub_s.StationID = se.StationID                
                        AND se.ExamGlobalID <> :ExamId
                    JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                        AND e.ExamDate = :ExamDate
                    WHERE se.PlacesCount IS not NULL 
                    group by sub_s.StationID
            ) fix on fix.StationID = s.StationID
            left join
            (
					select se.StationID, CAST(case when count(*) < 15 then 1 else 0 end AS INTEGER) as LessThanFifteen
					from rbd_StationsExams se
					join rbd_ParticipantsExamsOnStation pes on pes.StationsExamsID = se.StationsExamsID
					join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = pes.ParticipantsExamsID
					join rbd_Participants p on p.ParticipantID = pe.ParticipantID
					where 1 = 1 {5}
					group by se.StationID
            ) fifteen on fifteen.StationID = s.StationID
            WHERE s.DeleteType = 0  {0} {1} {2} {3} {12}";
            }
        }

        /// <summary>
        /// Slots 3 to 6 and 8 to 11 are set only under their conditions below.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            // Government and area filters apply only when their lists are non-empty; empty lists
            // leave every station in.
            SetStrParam(0, Governments.Length > 0, " and s.GovernmentID IN (:Governments) ");
            SetStrParam(1, Areas.Length > 0, " and s.AreaID IN (:Areas) ");
            // Because se is left-joined for this exam only, requiring a station-exam id keeps just
            // the stations already appointed to the exam.
            SetStrParam(2, ShowType == ShowType.OnlyAppiontment, " and se.StationsExamsID is not null ");
            if (IsSpecialPlaces)
            {
                // Slots 3, 4 and 5 restrict capacity counts, other-exam participants and assigned
                // participants to the LimitPotencial flag.
                SetStrParam(3, " and a.LimitPotencial = 1 ");
                SetStrParam(4, " and prt.LimitPotencial = 1 ");
                SetStrParam(5, " and p.LimitPotencial = 1 ");
                // Slot 6 adds LimitPotencial to the select and grouping lists of the capacity
                // subqueries, so their sums split by that flag.
                SetStrParam(6, ", a.LimitPotencial");
            }

            // Without OnlyLab the condition is "0 = 1", which is never true, so VolumeLab comes
            // out as 0.
            SetStrParam(7, OnlyLab, "a.IsLab = 1", "0 = 1");
            // The exam is looked up again here to read its test type; the GVE branch adds
            // format-aware parts.
            if (DatExams.Find(ExamId).TestTypeCode == (int)RBD.Common.Enums.TestTypeCode.Gve)
            {
                // This is an inner join, so for GVE only stations with auditorium seats reserved
                // under this exam and format code remain.
                SetStrParam(8, @" 
                JOIN                
                (SELECT
                      rsea.StationsExamsID,
                      cast(SUM(rsea.PlacesCount) as integer ) AS AuditoryResevedCount
                  FROM rbd_StationExamAuditory rsea
                  JOIN rbd_StationsExams rse ON rsea.StationsExamsID = rse.StationsExamsID 
                  WHERE rse.ExamGlobalID = :ExamId and rsea.ExamFormatCode = :FormatCode
                  GROUP BY rsea.StationsExamsID
                ) agve ON agve.StationsExamsID = se.StationsExamsID ");
                // Slot 9 adds the reserved count to the select list, and its trailing comma keeps
                // the column list valid.
                SetStrParam(9, " agve.AuditoryResevedCount, ");
                // The other-exam count also includes participants of this same exam who sit in a
                // different format.
                SetStrParam(10, " or (e.ExamGlobalID = :ExamId and pes.ExamFormatCode != :FormatCode) ");
                // The appointment count keeps only participants whose format code matches.
                SetStrParam(11, "and pe.ExamFormatCode = :FormatCode");
            }

            // A station's mixed-lingvo property, treated as 0 when missing, must equal 1 in mixed
            // mode and 0 otherwise. The two kinds of station therefore never appear together.
            SetStrParam(12, string.Format(" and coalesce(sep5.PropertyValue, 0) = {0} ", MixedLingvo ? 1 : 0));
        }

        /// <summary>
        /// Used only by the GVE fragments.
        /// </summary>
        [Parameter]
        public int FormatCode { get; private set; }

        /// <summary>
        /// OnlyLab, ShowType and IsSpecialPlaces are not bound as parameters; they only choose
        /// fragments.
        /// </summary>
        public bool OnlyLab { get; private set; }

        public ShowType ShowType { get; private set; }
        
        public bool IsSpecialPlaces { get; private set; }
        
        [Parameter]
        public Guid[] Areas { get; private set; }
        
        [Parameter]
        public Guid[] Governments { get; private set; }
        
        [Parameter]
        public int ExamId { get; private set; }

        [Parameter]
        public int VoicePartExamId { get; private set; }

        [Parameter]
        public string ExamDate { get; private set; }

        /// <summary>
        /// Feeds :VoiceSubjectCodes, which limits poe_v to voice subjects.
        /// </summary>
        [Parameter]
        public int[] VoiceSubjectCodes
        {
            get
            {
                return RBD.Client.Domain.Extensions.DatSubjectsExtensions.VoiceSubjectCodes;
            }
        }

        /// <summary>
        /// Supplies the property type used in the sep5 join.
        /// </summary>
        [Parameter]
        public StationExamPropertyType IsMixedLingvo
        {
            get
            {
                return StationExamPropertyType.IsMixedLingvo;
            }
        }

        /// <summary>
        /// Read by BeforeGetQuery to build slot 12.
        /// </summary>
        public bool MixedLingvo { get; set; }
    }
}
