/*
 * Builds the SQL that lists, for each selected station and exam, the auditoriums of that station
 * along with their seat data. Each row carries the count of usable places, how many participant
 * assignments fall on the exam date, and how many links the auditorium has to other exams that
 * day. The constructor copies the filter into parameters. BeforeGetQuery then turns the boolean
 * switches into SQL fragments for placeholders {0} to {6}. These switches must be set before the
 * query text is requested.
 */
using System;
using RBD.Client.Components;
using RBD.Client.Domain.Extensions;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Controls.Planning.MVP;
using ExamForm = RBD.Common.Enums.ExamForm;

namespace RBD.Client.Domain.Private.Queryes
{
    /// <summary>
    /// The [Parameter] properties supply the named :values in the SQL. The plain bool properties
    /// only decide which text fragments are inserted.
    /// </summary>
    public class AuditoriumExamsEntities : ReportBaseQuery<AuditoriumApointmentEntity>
    {
        public AuditoriumExamsEntities(Guid[] stationId, IExamMainControl filter,
                                       bool limitAuditoriumsOnly, bool excludeSpec,
                                       bool? isAuditoriumSpecAsExamsSpec, bool videoControlOnly,
                                       bool notUseExecuteAuditorium, bool gveAuditoryOnly)
        {
            StationId = stationId;
            ExamGlobalIds = filter.Exams;
            // TestType is nullable on the filter, so .Value throws InvalidOperationException when
            // no test type is chosen.
            TestType = (int)filter.TestType.Value;
            // The date is bound as a string and compared with dat_Exams.ExamDate in both per-day
            // subqueries.
            ExamDate = filter.ExamDate.ToExamDateString();
            IsAuditoriumSpecAsExamsSpec = isAuditoriumSpecAsExamsSpec;
            VideoControl = videoControlOnly;
            NotUseExecuteAuditorium = notUseExecuteAuditorium;
            ExcludeSpec = excludeSpec;
            LimitAuditoriumsOnly = limitAuditoriumsOnly;
            GveAuditoryOnly = gveAuditoryOnly;
        }

        #region public properties

        public bool? IsAuditoriumSpecAsExamsSpec { get; set; }
        public bool ExcludeSpec { get; set; }
        public bool LimitAuditoriumsOnly { get; set; }
        public bool VideoControl { get; set; }
        /// <summary>
        /// No constructor argument sets this flag, so it stays false unless a caller changes it.
        /// While false, placeholder {4} becomes " not ", so voice subjects are excluded.
        /// </summary>
        public bool IsVerbalExam { get; set; }
        public bool NotUseExecuteAuditorium { get; set; }

        public bool GveAuditoryOnly { get; set; }

        [Parameter]
        public int TestType { get; private set; }

        [Parameter]
        public Guid[] StationId { get; private set; }

        [Parameter]
        public int[] ExamGlobalIds { get; private set; }

        [Parameter]
        public string ExamDate { get; private set; }

        /// <summary>
        /// Used only by the fragment in placeholder {5}, which drops auditoriums whose ExamForm
        /// equals Voice.
        /// </summary>
        [Parameter]
        public ExamForm ExecuteForm => ExamForm.Voice;

        [Parameter]
        public int[] VerbalExams => DatSubjectsExtensions.VoiceSubjectCodes;

        #endregion

        protected override string Query {
            get {
                // The inner subquery counts distinct places with IsBad = 0 per auditorium.
                // DISTINCT is needed because the left joins to seatings and exams repeat each
                // place row. Its inner join to rbd_Places drops auditoriums that have no usable
                // place. COALESCE turns an auditorium with no seating into subject code 0, which
                // is then tested against the voice subject list. IsAuditoriumLockedInt and
                // UsedOthersOnThisDayInt are row counts per auditorium, or null when nothing
                // matches. The sea join is left, so auditoriums not yet seated for the exam still
                // appear with null seat fields.
                return @" select se.StationsExamsID,
                        s.StationID as StationID,
                        a.AuditoriumID as AuditoriumID,
                        a.AuditoriumCode as AuditoriumCode,
                        a.AuditoriumName,
                        a.Volume,
                        a.LimitPotencial as LimitPotencial,
                        peps.IsAuditoriumLockedInt,
                        sea.StationExamAuditoryID as StationExamAuditoryID,    
                        sea.PlacesCount,    
                        sea.StationsExamsID as StationsExamsID,  sea2.UsedOthersOnThisDayInt,
                        cast(a.VideoControl as integer) as VideoControlInt
                    from rbd_Stations s
                    JOIN rbd_StationsExams se ON s.StationID = se.StationID
                    inner join dat_Exams ex 
                        on ex.ExamGlobalID = se.ExamGlobalID and ex.ExamGlobalID in (:ExamGlobalIds) and ex.TestTypeCode=:TestType                    
                    join 
                    (
						SELECT 
							a.StationID,
							a.AuditoriumID, 
							a.LimitPotencial,
							a.AuditoriumCode,
							a.AuditoriumName,
                            a.VideoControl,COUNT(DISTINCT p.PlacesID) as Volume
						FROM rbd_Auditoriums a  LEFT  JOIN rbd_StationExamAuditory rsea ON a.AuditoriumID = rsea.AuditoriumID   
                      LEFT  JOIN rbd_StationsExams rse ON rsea.StationsExamsID = rse.StationsExamsID
                      left  JOIN dat_Exams de ON rse.ExamGlobalID = de.ExamGlobalID  join rbd_Places p on p.AuditoriumID = a.AuditoriumID 
						WHERE a.DeleteType = 0 and p.IsBad = 0 {5} {6}  AND COALESCE(   de.SubjectCode, 0)    {4}   IN (:VerbalExams) 	GROUP BY a.AuditoriumID,
                            a.LimitPotencial,
                            a.AuditoriumCode,
                            a.AuditoriumName,
                            a.VideoControl,a.StationID
                     ) a on a.StationID = s.StationID
                    LEFT join rbd_StationExamAuditory sea
	                    on sea.StationsExamsID = se.StationsExamsID and sea.StationID = se.StationID and sea.AuditoriumID = a.AuditoriumID
                     LEFT JOIN
                      (
						SELECT peps.AuditoriumID, COUNT(peps.Region) AS IsAuditoriumLockedInt
                        FROM rbd_ParticipantsExamPStation peps
	                    JOIN rbd_StationsExams se1 ON se1.StationsExamsID = peps.StationsExamsID
	                    JOIN dat_Exams ex1 on ex1.ExamGlobalID = se1.ExamGlobalID
                         WHERE ex1.ExamDate = :ExamDate
                         GROUP BY peps.AuditoriumID
                            ) peps ON peps.AuditoriumID = a.AuditoriumID
                      LEFT JOIN 
                      (
						 SELECT sea2.AuditoriumID, COUNT(sea2.Region) UsedOthersOnThisDayInt
                         FROM rbd_StationExamAuditory sea2
                            JOIN rbd_StationsExams se2 ON se2.StationsExamsID = sea2.StationsExamsID
                            JOIN dat_Exams ex2 on ex2.ExamGlobalID = se2.ExamGlobalID
                         WHERE ex2.ExamDate = :ExamDate AND ex2.ExamGlobalID not in (:ExamGlobalIds)
                         GROUP BY sea2.AuditoriumID
                       ) sea2 ON sea2.AuditoriumID = a.AuditoriumID 
                    {0}
                    where se.StationID in (:StationId)  {1} {2} {3}
                         and ex.SubjectCode {4} in (:VerbalExams) 
                    group by se.StationsExamsID,
                       s.StationID,
                        a.AuditoriumID,
                        a.AuditoriumCode,
                        a.AuditoriumName,
                        a.Volume,
                        a.LimitPotencial,
                        peps.IsAuditoriumLockedInt,
                        sea.StationExamAuditoryID,
                        sea.PlacesCount,    
                        sea.StationsExamsID,
                        a.VideoControl,sea2.UsedOthersOnThisDayInt";
            }
        }

        protected override void BeforeGetQuery()
        {
            // Placeholders {0} and {1} share one condition because the filter in {1} refers to the
            // alias aus that the join in {0} declares. The join matches an auditorium's subject to
            // the exam's subject.
            SetStrParam(0, IsAuditoriumSpecAsExamsSpec != null, @"  LEFT JOIN 
                       ( 
						SELECT aus.AuditoriumID ,aus.SubjectCode
						FROM rbd_AuditoriumsSubjects aus
						GROUP BY aus.AuditoriumID, aus.SubjectCode
						) aus ON a.AuditoriumID = aus.AuditoriumID AND aus.SubjectCode = ex.SubjectCode");
            // true keeps auditoriums with no subject matching the exam, and false keeps those that
            // have one. For example, passing false with an auditorium linked to the exam's subject
            // leaves aus.AuditoriumID non-null, so the row is kept.
            SetStrParam(1, IsAuditoriumSpecAsExamsSpec != null,
                        IsAuditoriumSpecAsExamsSpec.GetValueOrDefault() ? " AND aus.AuditoriumID IS null "
                                                                            : " AND aus.AuditoriumID IS not null ");

            // When both flags are true, ExcludeSpec wins and the text becomes LimitPotencial = 0.
            SetStrParam(2, ExcludeSpec || LimitAuditoriumsOnly,
                        ExcludeSpec ? " and a.LimitPotencial = 0 " : " and a.LimitPotencial = 1 ");

            SetStrParam(3, VideoControl, " and a.VideoControl = 1");

            // {4} appears twice, in the inner auditorium subquery and in the outer subject test,
            // so both filter the same way.
            SetStrParam(4, !IsVerbalExam, " not ");

            SetStrParam(5, NotUseExecuteAuditorium, " and a.ExamForm!=:ExecuteForm ");

            // The fragment is a flag test on a.ExamForm built by SqlHelper.FlagIsSet. It is
            // applied inside the inner auditorium subquery.
            SetStrParam(6, GveAuditoryOnly, " and " + SqlHelper.FlagIsSet<ExamForm>("a.ExamForm", ExamForm.Gve));
        }
    }
}
