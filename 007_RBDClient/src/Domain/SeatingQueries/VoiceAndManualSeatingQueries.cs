/*
 * Query objects and helpers for seating exam participants at one station, in preparation
 * auditoriums and in voice auditoriums. The two helper methods turn flat voice-to-preparation rows
 * into a dictionary keyed by voice auditorium, then format the preparation codes of one entry.
 * Each query class holds SQL text whose named parameters (":Name") have matching properties marked
 * [Parameter]. Seating in preparation auditoriums is read from rbd_ParticipantsExamPStation and
 * voice seating from orl_ParticipantsExamPStation. Two classes also fill "{0}"/"{1}" slots: their
 * BeforeGetQuery passes SetStrParam a slot index, a flag and a SQL fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Domain.Private;

namespace RBD.Client.Domain.SeatingQueries
{
    public static class VoicePreparationAuditoriumEntityExtensions
    {
        /// <summary>
        /// Groups rows by VoiceAuditoriumCode. Each group's key is a new entry holding the summed
        /// PeopleCount, and its value has one entry per row with that row's preparation code and
        /// count. For example, rows (V1, P1, 3) and (V1, P2, 2) give a key {V1, 5} with the value
        /// [{P1, 3}, {P2, 2}]. Empty input gives an empty dictionary.
        /// </summary>
        public static Dictionary<PeopleInAuditorium, PeopleInAuditorium[]> ToVoiceAuditoriumCollection(this IEnumerable<VoicePreparationAuditoriumEntity> dtos)
        {
            var auditoriums = new Dictionary<PeopleInAuditorium, PeopleInAuditorium[]>();

            // A fresh instance is assigned on each pass, so no key object is shared between
            // groups.
            PeopleInAuditorium auditorium;

            foreach (var auditoriumCode in dtos.GroupBy(x => x.VoiceAuditoriumCode))
            {
                auditorium = new PeopleInAuditorium
                {
                    AuditoriumCode = auditoriumCode.Key,
                    PeopleCount = auditoriumCode.Sum(x => x.PeopleCount)
                };

                auditoriums.Add(auditorium,
                    auditoriumCode.Select(x => new PeopleInAuditorium { AuditoriumCode = x.PreparationAuditoriumCode, PeopleCount = x.PeopleCount }).ToArray());
            }

            return auditoriums;
        }

        /// <summary>
        /// Keys are objects, so the method scans them and compares AuditoriumCode instead of
        /// indexing the dictionary. The first match returns the entry count, then its preparation
        /// codes sorted and comma-joined, e.g. "2: P1, P2". A code with no matching key returns an
        /// empty string.
        /// </summary>
        public static string GetPreparationCodes(this Dictionary<PeopleInAuditorium, PeopleInAuditorium[]> auditoriums, string auditoriumCode)
        {
            foreach (KeyValuePair<PeopleInAuditorium, PeopleInAuditorium[]> item in auditoriums)
            {
                if (item.Key.AuditoriumCode == auditoriumCode)
                {
                    return string.Format("{0}: {1}", item.Value.Count(), string.Join(", ", item.Value.Select(x => x.AuditoriumCode).OrderBy(x => x).ToArray()));
                }
            }

            return string.Empty;
        }
    }

    public class SeatReportVoiceEntity
    {
        public Guid AuditoriumId { get; set; }
        public int ExamGlobalId { get; set; }
        public string AuditoriumName { get; set; }
        public string AuditoriumCode { get; set; }
        public int IsPreparation { get; set; }
        /// <summary>
        /// IsPreparation is read through COALESCE(..., 0), so a null flag in the database becomes 0
        /// before this cast.
        /// </summary>
        public AuditoriumTypes AuditoriumType { get { return (AuditoriumTypes)IsPreparation; } }
        public int WorkerCount { get; set; }
        public int ParticipantPreparationCount { get; set; }
        public int ParticipantVoiceCount { get; set; }
        public int AuthorizedGekCount { get; set; }
    }

    /// <summary>
    /// Returns one row per auditorium assigned to the station's selected exams. Correlated
    /// subqueries count that auditorium's workers, its preparation seatings (rbd_ table) and its
    /// voice seatings (orl_ table). AuthorizedGekCount is filtered on StationsExamsID rather than
    /// on the auditorium. Every auditorium row of the same station exam therefore repeats the same
    /// value.
    /// </summary>
    public class SeatReportVoiceQuery : ReportBaseQuery<SeatReportVoiceEntity>
    {
        /// <summary>
        /// Both values are stored in the [Parameter] properties bound to :ExamGlobalIds and
        /// :StationId.
        /// </summary>
        public SeatReportVoiceQuery(int[] examIds, Guid stationId)
        {
            ExamGlobalIds = examIds;
            StationId = stationId;
        }

        protected override string Query
        {
            get
            {
                return
                    @"SELECT sea.AuditoriumID,
	                        se.ExamGlobalID,
	                        a.AuditoriumName,
                            a.AuditoriumCode,
	                        COALESCE(sea.IsPreparation, 0) AS IsPreparation,

	                        (SELECT COUNT(*)
	                        FROM rbd_StationWorkerOnExam swoe
	                        WHERE swoe.StationExamAuditoryID = sea.StationExamAuditoryID) AS WorkerCount,

	                        (SELECT COUNT(*)
	                        FROM rbd_ParticipantsExamPStation peps
	                        WHERE peps.StationExamAuditoryID = sea.StationExamAuditoryID) AS ParticipantPreparationCount,

	                        (SELECT COUNT(*)
	                        FROM orl_ParticipantsExamPStation peps
	                        WHERE peps.StationExamAuditoryID = sea.StationExamAuditoryID) AS ParticipantVoiceCount,

	                        (SELECT COUNT(*)
	                        FROM rbd_StationWorkerOnExam swoe
	                        WHERE swoe.StationsExamsID = se.StationsExamsID
                                AND swoe.SWorkerPositionID = 5) AS AuthorizedGekCount

                        FROM rbd_StationExamAuditory sea
                        JOIN rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                        JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
                        WHERE se.StationID = :StationId
	                        AND se.ExamGlobalID IN (:ExamGlobalIds)";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid StationId { get; set; }
    }

    /// <summary>
    /// Counts voice seatings (orl_ table) flagged IsManual = 1, grouped per station. The joins are
    /// inner joins, so a station with no manual voice seating returns no row rather than a zero
    /// count.
    /// </summary>
    public class GetManualVoiceSeatingCountQuery : ReportBaseQuery<ManualVoiceSeatingCountItem>
    {
        public GetManualVoiceSeatingCountQuery(Guid[] stationIds, int[] examGlobalIds)
        {
            StationIds = stationIds;
            ExamGlobalIds = examGlobalIds;
        }

        protected override string Query
        {
            get
            {
                return
                    @"SELECT se.StationID, COUNT(*) as ParticipantCount
                    FROM orl_ParticipantsExamPStation peps
                    JOIN rbd_ParticipantsExamsOnStation peos ON peps.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID
                    JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
                    WHERE se.StationID IN (:StationIds)
	                    AND se.ExamGlobalID IN (:ExamGlobalIds)
	                    AND peps.IsManual = 1
                    GROUP BY se.StationID";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid[] StationIds { get; set; }
    }

    /// <summary>
    /// Result row for the manual voice seating count. Its property names match the StationID and
    /// ParticipantCount columns the query returns.
    /// </summary>
    public class ManualVoiceSeatingCountItem
    {
        public Guid StationId { get; set; }
        public int ParticipantCount { get; set; }
    }

    /// <summary>
    /// Lists the participants registered for the selected exams at a station who have no seating
    /// row. The IsVerbal flag chooses whether the rbd_ seating table or the orl_ table is checked.
    /// NotGiaAllowed is 1 when the category key equals the current-year category and the property
    /// value is not '1'. A missing property counts as '0'. ProcessCondition takes the newest
    /// matching res_HumanTests row for the same region, participant and subject, treating subject
    /// 22 as 2 on both sides. It is null when no row matches.
    /// </summary>
    public class FindUnseatedParticipants : ReportBaseQuery<ParticipantManualSeatingEntity>
    {
        protected override string Query
        {
            get
            {
                return
                    @"SELECT
                    s.StationCode,
					p.ParticipantID AS ParticipantId,
					p.Surname as Surname,
					p.Name,
					p.SecondName,
                    p.DocumentSeries,
                    p.DocumentNumber, 
                    ex.ExamGlobalID,
					subj.SubjectCode,
					subj.SubjectName,                    
					CAST (CASE
						WHEN p.ParticipantCategoryFK = :CurrentYearCategory  AND COALESCE(pp.PValue, '0') != '1' THEN 1
						ELSE 0 
					end AS bit)   as NotGiaAllowed
                    ,(SELECT TOP 1
                                  rht.ProcessCondition
                            FROM res_HumanTests rht
                            WHERE pe.REGION = rht.REGION
                            AND pe.ParticipantId = rht.ParticipantFK
                            AND CASE WHEN ex.SubjectCode = 22 THEN 2 ELSE ex.SubjectCode END = 
								CASE WHEN rht.SubjectCode = 22 THEN 2 ELSE rht.SubjectCode END
                            AND rht.ProcessCondition IN (:NotRespectfulProcessConditionIds)
                            ORDER BY  ExamDate Desc)
                      AS ProcessCondition
				FROM 
					rbd_ParticipantsExamsOnStation pes                
				JOIN 
					rbd_StationsExams se ON pes.StationsExamsID = se.StationsExamsID AND pes.ExamGlobalID = se.ExamGlobalID
                join 
                    rbd_stations s on s.StationId = se.StationId
				LEFT JOIN 
					rbd_ParticipantsExams pe ON pes.ExamGlobalID = pe.ExamGlobalID AND pes.ParticipantsExamsID = pe.ParticipantsExamsID 
				LEFT JOIN 
					dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID 
				LEFT JOIN 
					dat_Subjects subj ON ex.SubjectCode = subj.SubjectCode
				LEFT JOIN 
					rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                left join 
                    rbd_ParticipantProperties pp ON p.ParticipantID = pp.ParticipantId AND pp.Property = :GiaAllowedType
				left JOIN 
					rbd_ParticipantsExamPStation pea ON pes.ParticipantsExamsOnStationID = pea.ParticipantsExamsOnStationID AND pes.StationsExamsID = pea.StationsExamsID
				left JOIN 
					orl_ParticipantsExamPStation upea ON pes.ParticipantsExamsOnStationID = upea.ParticipantsExamsOnStationID AND pes.StationsExamsID = upea.StationsExamsID                    
				WHERE se.StationId = :StationId
                        {0}
                        {1}
                        and ex.ExamGlobalID in (:ExamGlobalIds)";
            }
        }

        /// <summary>
        /// The flag in the two calls is true for exactly one of them. Slot 0 holds the fragment on
        /// the rbd_ seating alias pea and slot 1 holds the one on the orl_ alias upea. The choice
        /// follows IsVerbal.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, !IsVerbal, "and pea.ParticipantsExamsOnStationID is null");
            SetStrParam(1, IsVerbal, "and upea.ParticipantsExamsOnStationID is null");
        }


        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid StationId { get; set; }

        /// <summary>
        /// This value is computed from the enum and has no setter, so callers cannot change it.
        /// </summary>
        [Parameter]
        public int CurrentYearCategory { get { return (int)RbdcParticipantCategories.ParticipantBaseOoCurrentYear; } }

        /// <summary>
        /// Bound to the IN list of the ProcessCondition subquery. Only test results with one of
        /// these conditions are returned.
        /// </summary>
        [Parameter]
        public int[] NotRespectfulProcessConditionIds
        {
            get { return HumanTests.NotRespectfulProcessConditionIds; }
        }        

        /// <summary>
        /// Bound to :GiaAllowedType, which picks the rbd_ParticipantProperties row that the
        /// NotGiaAllowed expression reads.
        /// </summary>
        [Parameter]
        public int GiaAllowedType
        {
            get { return (int)ParticipantPropopertyType.IsEsAllow; }
        }
        /// <summary>
        /// IsVerbal has no [Parameter] attribute. Only BeforeGetQuery reads it, to pick the seating
        /// table filter, so set it before the query runs.
        /// </summary>
        public bool IsVerbal { get; set; }
    }

    /// <summary>
    /// Lists the participants of the station's selected exams with their current standard seat
    /// (auditorium, place, row, column) from the rbd_ seating table. A participant with no seat is
    /// still returned, with null seat columns, because the seat joins are left joins. Rows are kept
    /// when the property value is true, the participant has no category, or the category code
    /// differs from the current-year value.
    /// </summary>
    public class FindLimitedParticipantsForStandardSeating : ReportBaseQuery<ParticipantManualSeatingEntity>
    {
        /// <summary>
        /// The flag is stored here once, and BeforeGetQuery reads it to decide whether slot {0}
        /// narrows the rows.
        /// </summary>
        public FindLimitedParticipantsForStandardSeating(bool onlyLimitPotencial)
        {
            OnlyLimitPotencial = onlyLimitPotencial;
        }

        protected override string Query
        {
            get
            {
                return
                    @"SELECT
                    s.SchoolCode,
					p.ParticipantID AS ParticipantId,
					p.ParticipantCode as ParticipantCode,
                    cast(p.LimitPotencial as bit) as LimitPotencial,
					p.Surname as Surname,
					p.Name,
					p.SecondName,
					ex.ExamGlobalID,
                    ex.TestTypeCode,
					subj.SubjectCode,
					subj.SubjectName,
					a.AuditoriumID AS AuditoriumId,
					a.AuditoriumCode,
					a.AuditoriumName,
					a.OrganizerOrder,
					pl.PlacesID AS PlacesId,
					pl.Col,
					pl.""Row"",
					pea.PExamPlacesOnStationID AS PExamPlacesOnStationID,
                    pe.ExamFormatCode
				FROM 
					rbd_ParticipantsExamsOnStation pes
				JOIN 
					rbd_StationsExams se ON pes.StationsExamsID = se.StationsExamsID AND pes.ExamGlobalID = se.ExamGlobalID
				LEFT JOIN 
					rbd_ParticipantsExams pe ON pes.ExamGlobalID = pe.ExamGlobalID AND pes.ParticipantsExamsID = pe.ParticipantsExamsID 
				LEFT JOIN 
					dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID 
				LEFT JOIN 
					dat_Subjects subj ON ex.SubjectCode = subj.SubjectCode
				LEFT JOIN 
					rbd_Participants p ON pe.ParticipantID = p.ParticipantID  left JOIN 
                    rbd_ParticipantProperties pp ON p.ParticipantID = pp.ParticipantId and pp.Property = :PropType
                LEFT JOIN 
                    rbdc_ParticipantCategories pc ON p.ParticipantCategoryFK = pc.CategoryID  left join 			
					rbd_schools s on p.SchoolRegistration = s.SchoolID		
				left JOIN 
					rbd_ParticipantsExamPStation pea ON pes.ParticipantsExamsOnStationID = pea.ParticipantsExamsOnStationID AND pes.StationsExamsID = pea.StationsExamsID
				LEFT JOIN 
					rbd_Auditoriums a ON pea.AuditoriumID = a.AuditoriumID
				LEFT JOIN 
					rbd_Places pl ON pea.PlacesID = pl.PlacesID AND pea.AuditoriumID = pl.AuditoriumID
				WHERE se.StationId = :StationId  AND (pp. PValue = :PropValue or pc.CategoryCode is null or pc.CategoryCode != :CurrentYearCategory )  and ex.ExamGlobalID in (:ExamGlobalIds) {0} ";
            }
        }

        /// <summary>
        /// When OnlyLimitPotencial is set, only participants with LimitPotencial = 1, or whose seat
        /// is flagged manual, are kept. A missing seat counts as not manual.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, OnlyLimitPotencial, "and (p.LimitPotencial = 1 OR coalesce(pea.IsManual, 0) = 1) ");
        }


        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid StationId { get; set; }

        /// <summary>
        /// This flag has no [Parameter] attribute and a private setter. The constructor is the only
        /// place it is set, and it controls the SQL text, not a bound value.
        /// </summary>
        public bool OnlyLimitPotencial { get; private set; }

        /// <summary>
        /// Bound to :PropType, which picks which rbd_ParticipantProperties row is joined as pp.
        /// </summary>
        [Parameter]
        public ParticipantPropopertyType PropType
        {
            get { return ParticipantPropopertyType.IsEsAllow; }
        }

        [Parameter]
        public int CurrentYearCategory
        {
            get { return (int)RbdcParticipantCategories.ParticipantBaseOoCurrentYear; }
        }

        /// <summary>
        /// This constant true is compared with pp.PValue in the WHERE clause.
        /// </summary>
        [Parameter]
        public bool PropValue
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Voice counterpart of the standard seating query. Seats come from the orl_ table, and the
    /// filter on limited or manually seated participants is always in the SQL. The class derives
    /// from QueryObjectBase and overrides GetQuery directly, so it has no placeholder slots and no
    /// constructor. ExamGlobalIds and StationId must be set through their properties. It returns no
    /// LimitPotencial, TestTypeCode or ExamFormatCode columns.
    /// </summary>
    public class FindLimitedParticipantsForVerbalSeating : QueryObjectBase<ParticipantManualSeatingEntity>
    {
        protected override string GetQuery()
        {
            return
                @"SELECT
                    s.SchoolCode,
					p.ParticipantID AS ParticipantId,
					p.ParticipantCode as ParticipantCode,
					p.Surname as Surname,
					p.Name,
					p.SecondName,
					ex.ExamGlobalID,
					subj.SubjectCode,
					subj.SubjectName,
					a.AuditoriumID AS AuditoriumId,
					a.AuditoriumCode,
					a.AuditoriumName,
					a.OrganizerOrder,
					pl.PlacesID AS PlacesId,
					pl.Col,
					pl.""Row"",
					pea.PExamPlacesOnStationID AS PExamPlacesOnStationID
				FROM 
					rbd_ParticipantsExamsOnStation pes
				JOIN 
					rbd_StationsExams se ON pes.StationsExamsID = se.StationsExamsID AND pes.ExamGlobalID = se.ExamGlobalID
				LEFT JOIN 
					rbd_ParticipantsExams pe ON pes.ExamGlobalID = pe.ExamGlobalID AND pes.ParticipantsExamsID = pe.ParticipantsExamsID 
				LEFT JOIN 
					dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID 
				LEFT JOIN 
					dat_Subjects subj ON ex.SubjectCode = subj.SubjectCode
				LEFT JOIN 
					rbd_Participants p ON pe.ParticipantID = p.ParticipantID left JOIN 
                    rbd_ParticipantProperties pp ON p.ParticipantID = pp.ParticipantId AND pp.Property = :PropType 
                LEFT JOIN 
                    rbdc_ParticipantCategories pc ON p.ParticipantCategoryFK = pc.CategoryID left join 			
					rbd_schools s on p.SchoolRegistration = s.SchoolID		
				left JOIN 
					orl_ParticipantsExamPStation pea ON pes.ParticipantsExamsOnStationID = pea.ParticipantsExamsOnStationID AND pes.StationsExamsID = pea.StationsExamsID
				LEFT JOIN 
					rbd_Auditoriums a ON pea.AuditoriumID = a.AuditoriumID
				LEFT JOIN 
					rbd_Places pl ON pea.PlacesID = pl.PlacesID AND pea.AuditoriumID = pl.AuditoriumID
				WHERE se.StationId = :StationId  AND (pp. PValue = :PropValue or pc.CategoryCode is null or pc.CategoryCode != :CurrentYearCategory)  and (p.LimitPotencial = 1 OR coalesce(pea.IsManual, 0) = 1) 
                    and ex.ExamGlobalID in (:ExamGlobalIds)";
        }

        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        [Parameter]
        public Guid StationId { get; set; }
        [Parameter]
        public ParticipantPropopertyType PropType
        {
            get { return ParticipantPropopertyType.IsEsAllow; }
        }

        [Parameter]
        public int CurrentYearCategory
        {
            get { return (int)RbdcParticipantCategories.ParticipantBaseOoCurrentYear; }
        }

        /// <summary>
        /// As in the standard query, this constant true is compared with pp.PValue. Together with
        /// the category tests, it decides which participants stay in the result.
        /// </summary>
        [Parameter]
        public bool PropValue
        {
            get { return true; }
        }
    }
}
