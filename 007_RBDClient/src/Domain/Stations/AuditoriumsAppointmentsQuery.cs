/*
 * Lists the auditoriums of one station with their count of usable places and their appointments to
 * exams held on a given date, giving one row per auditorium, subject and appointment. The
 * constructor stores the filters. BeforeGetQuery turns the filters that are not parameters into
 * SQL fragments for the numbered slots in Query. StationID and ExamDate supply the colon-prefixed
 * values.
 */
namespace RBD.Client.Domain.Stations
{
    using System;
    using Castle.ActiveRecord;
    using RBD.Client.Common.Entity;
    using RBD.Client.Domain.QueryObject;
    using RBD.Common.Enums;
    using RBD.Client.Components;

    public class AuditoriumsAppointmentsQuery : ReportBaseQuery<AuditoriumsAppointmentOnExam>
    {
        public AuditoriumsAppointmentsQuery(Guid stationID, string examDate, LimitPotencial? limitPotencialRestrict, bool videoControlOnly, ExamForm examForm, bool excludeExecuteVerbal)
        {
            StationID = stationID;
            ExamDate = examDate;
            LimitPotencialRestrict = limitPotencialRestrict;
            VideoControlOnly = videoControlOnly;
            ExamFormCode = examForm;
            ExcludeExecuteVerbal = excludeExecuteVerbal;
        }

        protected override string Query
        {
            get
            {
                // Auditoriums are inner-joined, so only non-deleted ones appear. Places, subjects
                // and the exam subquery are outer-joined, so an auditorium with no appointment on
                // ExamDate still appears with null tmp_ columns. Volume counts distinct good
                // places through a varchar(38) cast of the ID. Slot {2} narrows the auditorium
                // join and {3} narrows the places join, so a places filter lowers Volume without
                // dropping the auditorium. Slots {0}, {1}, {4} and {5} land in WHERE.
                return @"SELECT
                        s.StationID as StationId,
                        a.AuditoriumID AS AuditoryId,
                        a.AuditoriumCode AS AuditoryCode, 
	                    a.AuditoriumName AS AuditoryName,
	                    count(DISTINCT cast(pl.PlacesID AS varchar(38))) AS Volume,
	                    aus.SubjectCode AS tmp_SubjectProf,
	                    SE.StationsExamsID as tmp_StationsExamsID,
                        SE.ExamGlobalID as tmp_ExamGlobalID,
	                    SE.ExamFormatCode As ExamFormatCode,
                        SE.PlacesCount AS tmp_AppliedAuditoriumsPCnt,  a.LimitPotencial as LimitPotencial,
                        cast(a.VideoControl as integer) as VideoControlInt
                    FROM rbd_Stations s
                    INNER JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0 {2}
                    LEFT OUTER JOIN rbd_Places pl ON pl.AuditoriumID = a.AuditoriumID AND pl.IsBad = 0 {3}
                    LEFT OUTER JOIN rbd_AuditoriumsSubjects aus ON a.AuditoriumID = aus.AuditoriumID 
                    LEFT OUTER JOIN 
                    (
	                    SELECT se.StationID, 
			                    sa.AuditoriumID, 
			                    sa.PlacesCount, 
			                    ex.ExamGlobalID,
			                    se.StationsExamsID,
                                sa.ExamFormatCode    
	                    FROM rbd_StationsExams se
	                    INNER JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
	                    JOIN rbd_StationExamAuditory sa ON se.StationsExamsID = sa.StationsExamsID
	                    WHERE ex.ExamDate = :ExamDate and se.StationID = :StationID
                    ) SE ON se.StationID = s.StationID AND SE.AuditoriumID = a.AuditoriumID               
                    WHERE s.StationID = :StationID {0} {1} {4} {5}
                    GROUP BY 
                        SE.StationsExamsID,
                        SE.ExamGlobalID,
                        SE.PlacesCount,
                        s.StationID,
                        a.AuditoriumID,
                        a.AuditoriumCode, 
	                    a.AuditoriumName,
	                    aus.SubjectCode,
                        SE.ExamFormatCode,
                        a.VideoControl,a.LimitPotencial";
            }
        }

        protected override void BeforeGetQuery()
        {
            if (LimitPotencialRestrict.HasValue)
            {
                // The enum is written into the SQL as its integer, so a restriction of value 1
                // yields " and a.LimitPotencial = 1"; with no value this slot is not set here.
                SetStrParam(0, String.Format(" and a.LimitPotencial = {0}", (int)LimitPotencialRestrict.Value));
            }
            SetStrParam(1, VideoControlOnly, " and a.VideoControl = 1");
            // For Voice, both the auditorium and the station must carry the Voice flag, and only
            // places of type 1 are counted. For GVE9 only the auditorium flag is tested. Other
            // forms add no form filter.
            if (ExamFormCode == ExamForm.Voice)
            {
                SetStrParam(2, " and " + SqlHelper.FlagIsSet<ExamForm>("a.ExamForm", ExamForm.Voice));
                SetStrParam(3, " and pl.PlaceType=1");
                SetStrParam(4, " and " + SqlHelper.FlagIsSet<ExamForm>("s.ExamForm", ExamForm.Voice));
            }
            else if (ExamFormCode == ExamForm.Voice)
            {
                SetStrParam(2, " and " + SqlHelper.FlagIsSet<ExamForm>("a.ExamForm", ExamForm.Voice));
                SetStrParam(4, " and " + SqlHelper.FlagIsSet<ExamForm>("s.ExamForm", ExamForm.Voice));
            }
            else if (ExamFormCode == ExamForm.GVE9)
            {
                SetStrParam(2, " and " + SqlHelper.FlagIsSet<ExamForm>("a.ExamForm", ExamForm.GVE9));
            }
            // Compares the whole ExamForm value instead of testing a flag, so only auditoriums
            // whose form equals Voice exactly are dropped.
            SetStrParam(5, ExcludeExecuteVerbal, String.Format(" and a.ExamForm != {0} ", ((int)ExamForm.Voice)));
        }

        /// <summary>
        /// Properties marked Parameter share their names with the :StationID and :ExamDate
        /// placeholders in Query. The unmarked ones below only shape the SQL text in
        /// BeforeGetQuery.
        /// </summary>
        [Parameter]
        public Guid StationID { get; private set; }

        [Parameter]
        public string ExamDate { get; private set; }
        public LimitPotencial? LimitPotencialRestrict { get; private set; }

        public bool VideoControlOnly { get; private set; }

        public ExamForm ExamFormCode { get; private set; }

        public bool ExcludeExecuteVerbal { get; private set; }
    }
}
