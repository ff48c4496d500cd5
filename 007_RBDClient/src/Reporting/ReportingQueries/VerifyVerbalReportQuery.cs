/*
 * Builds and runs a report listing each participant of the filtered schools on one row, with the
 * exam dates of up to twenty subjects side by side and the highest exam passport status.
 * BeforeGetQuery loads the subject list, decides which optional SQL fragments fill the numbered
 * slots of the Query text, and computes ActualParticipants from a separate SQL query. Query reads
 * that state, so BeforeGetQuery has to run first. Execute returns nothing when ActualParticipants
 * is empty; otherwise it re-sorts the rows and can drop those without exams.
 */
namespace RBD.Client.Reporting.ReportingQueries
{
    using System;
    using System.Linq;

    using Castle.ActiveRecord.Queries;
    
    using RBD.Client.Common.Entity.Reporting;
    using RBD.Client.Domain;
    using RBD.Client.Domain.QueryObject;
    using RBD.Common.Enums;

    public class VerifyVerbalReportQuery : ReportBaseQuery<VerifyItem>
    {
        /// <summary>
        /// Order of subjects that decides which dc1..dc20 column each one lands in; it stays null
        /// until BeforeGetQuery fills it, and reading Query before then throws in GetSubjectCode.
        /// </summary>
        private SubjectItem[] _subjects;

        /// <summary>
        /// The inner derived table yields one row per participant exam, with dcN holding the exam
        /// date only when the subject matches the Nth entry of _subjects and '' otherwise; grouping
        /// by participant with max folds these into one row. Example: exams for subjects[0] and
        /// subjects[3] on different dates give two rows, and max leaves dc1 and dc4 holding those
        /// dates and ExamDate the later one.
        /// </summary>
        protected override string Query
        {
            get
            {
                // Slots {0} to {3} sit in both the inner and the outer WHERE, so they limit exam
                // rows and listed participants alike; {4}, {9} and {10} act only on exam rows, so
                // a participant they exclude still appears through the left join with null exam
                // columns; {11} acts only on the outer list.
                return
                        @"
            select 
                SB.GovernmentID as GovernmentId,
                cast((select GN.GovernmentCode from rbd_Governments GN where GN.GovernmentID = SB.GovernmentID) as varchar(100)) as GovernmentCode,
                (select GN.GovernmentName from rbd_Governments GN where GN.GovernmentID = SB.GovernmentID) as GovernmentName,
                SB.AreaFK as AreaId,
                cast((select AR.AreaCode from rbd_Areas AR where AR.AreaID = SB.AreaFK) as varchar(100)) AreaCode,
                (select AR.AreaName from rbd_Areas AR where AR.AreaID = SB.AreaFK) AreaName,
                cast(SB.SchoolCode as varchar(100)) as SchoolCode,
                SB.SchoolID as SchoolId,
                SB.SchoolName as SchoolName,
                SB.ShortName as ShortName,
                P.pClass as RoomName,
                P.ParticipantID as DId,

                P.Surname,
                P.Name,
                P.SecondName,
                P.BirthDay as BirthDate,
                P.DocumentNumber,
                P.DocumentSeries,

                B.ExamDate,
                B.dc1, 
                B.dc2, 
                B.dc3, 
                B.dc4, 
                B.dc5, 
                B.dc6, 
                B.dc7, 
                B.dc8, 
                B.dc9, 
                B.dc10, 
                B.dc11, 
                B.dc12, 
                B.dc13, 
                B.dc14, 
                B.dc15,
                B.dc16,
                B.dc17,
                B.dc18,
                B.dc19,
                B.dc20,
				B.ExamPassStatus
            from 
                rbd_Participants P
                inner join rbd_Schools SB on SB.SchoolID = P.SchoolRegistration
                left join 
                (
                select
	                A.PeopleId,
                    max(A.ExamDate) ExamDate,
                    max(A.dc1) dc1,
                    max(A.dc2) dc2,
                    max(A.dc3) dc3,
                    max(A.dc4) dc4,
                    max(A.dc5) dc5,
                    max(A.dc6) dc6,
                    max(A.dc7) dc7,
                    max(A.dc8) dc8,
                    max(A.dc9) dc9,
                    max(A.dc10) dc10,
                    max(A.dc11) dc11,
                    max(A.dc12) dc12,
                    max(A.dc13) dc13,
                    max(A.dc14) dc14,
                    max(A.dc15) dc15,
                    max(A.dc16) dc16,
                    max(A.dc17) dc17,
                    max(A.dc18) dc18,
                    max(A.dc19) dc19,
                    max(A.dc20) dc20,
					max(A.ExamPassStatus) as ExamPassStatus
                from
                (
	                select 
		                P.ParticipantID as PeopleId,
                        E.ExamDate,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 0) + @" then E.ExamDate else '' end as dc1,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 1) + @" then E.ExamDate else '' end as dc2,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 2) + @" then E.ExamDate else '' end as dc3,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 3) + @" then E.ExamDate else '' end as dc4,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 4) + @" then E.ExamDate else '' end as dc5,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 5) + @" then E.ExamDate else '' end as dc6,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 6) + @" then E.ExamDate else '' end as dc7,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 7) + @" then E.ExamDate else '' end as dc8,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 8) + @" then E.ExamDate else '' end as dc9,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 9) + @" then E.ExamDate else '' end as dc10,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 10) + @" then E.ExamDate else '' end as dc11,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 11) + @" then E.ExamDate else '' end as dc12,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 12) + @" then E.ExamDate else '' end as dc13,
                        case when S.SubjectCode = " + GetSubjectCode(_subjects, 13) + @" then E.ExamDate else '' end as dc14,
                        case when S.SubjectCode = " + GetSubjectCode(_subjects, 14) + @" then E.ExamDate else '' end as dc15,
                        case when S.SubjectCode = " + GetSubjectCode(_subjects, 15) + @" then E.ExamDate else '' end as dc16,
                        case when S.SubjectCode = " + GetSubjectCode(_subjects, 16) + @" then E.ExamDate else '' end as dc17,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 17) + @" then E.ExamDate else '' end as dc18,
                        case when S.SubjectCode = " + GetSubjectCode(_subjects, 18) + @" then E.ExamDate else '' end as dc19,
		                case when S.SubjectCode = " + GetSubjectCode(_subjects, 19) + @" then E.ExamDate else '' end as dc20,
						EP.ExamPassStatus
	                from 
		                rbd_Participants P
		                inner join rbd_ParticipantsExams PE on P.ParticipantID = PE.ParticipantID
		                inner join dat_Exams E on PE.ExamGlobalID = E.ExamGlobalID
		                inner join dat_Subjects S on E.SubjectCode = S.SubjectCode 
		                inner join rbd_Schools SB on SB.SchoolID = P.SchoolRegistration
						left join rbd_ExamPassport EP on EP.ParticipantsExamsId = PE.ParticipantsExamsId
                            AND ep.ExamPassStatus < 8
                        {9}
	                where P.DeleteType = 0
                        and E.WaveCode = :WaveCode
                        {0}
                        {1}
                        {2}
                        {3}
						{4}
                                           
                        
                        
                        
                        {10}
                ) A
                group by 
	                A.PeopleId
                ) B on B.PeopleId = P.ParticipantID
            where P.DeleteType = 0 
                and SB.DeleteType = 0
                {0}
                {1}
                {2}
                {3}
                
                {11}
            order by
                SchoolCode,
                RoomName
            ";
            }
        }

        /// <summary>
        /// Returns -1 when the array is shorter than index + 1, so surplus dc columns compare
        /// against -1; with 3 subjects, indexes 3 to 19 all give -1. The empty-array check yields
        /// the same -1 the second test would.
        /// </summary>
        private static int GetSubjectCode(SubjectItem[] subjects, int index)
        {
            if (subjects.Length == 0)
                return -1;

            return subjects.Length > index ? subjects[index].SubjectCode : -1;
        }

      
        protected override void BeforeGetQuery()
        {
            _subjects = SharedReportData.GetSubjectsSELVOTOR().ToArray();

            SetStrParam(0, GovernmentId.HasValue, "and SB.GovernmentID = :GovernmentId");
            // Null or empty SchoolIds leaves the school filter out instead of binding an empty IN
            // list.
            SetStrParam(1, SchoolIds != null && SchoolIds.Any(), "and SB.SchoolID IN (:SchoolIds)");
            SetStrParam(2, AreaId.HasValue, "and SB.AreaFK = :AreaId");
            SetStrParam(3, LimitPotencial.HasValue, "and P.LimitPotencial = :LimitPotencial");
            SetStrParam(4, OnlyPrinted, "and EP.ExamPassLastPrintDate IS NOT NULL");
            // Slots 9 and 10 share one switch because the status test refers to alias l, which
            // only this join introduces; COALESCE turns a missing lock row into status 0, so such
            // exams stay.
            SetStrParam(9, WithoutLockedRegistrations, " LEFT JOIN rbd_Locks l ON l.ObjectId = pe.ParticipantID AND l.ExamGlobalId = pe.ExamGlobalID AND l.ObjectTypeCode = 1 ");
            SetStrParam(10, WithoutLockedRegistrations, " and COALESCE(l.LockStatusCode, 0) = 0 ");

            // Must run before slot 11 is set, since whether the list is empty decides if the IN
            // filter is added at all.
            ActualParticipants = GetActualParticipants().ToArray();
            SetStrParam(11, ActualParticipants.Any(), string.Format("and p.ParticipantId in (:ActualParticipants)"));
        }

        /// <summary>
        /// An empty ActualParticipants list gives an empty report without running the query, which
        /// also covers the case where slot 11 was left out.
        /// </summary>
        protected override VerifyItem[] Execute(SimpleQuery<VerifyItem> query)
        {
            if (!ActualParticipants.Any())
                return new VerifyItem[0];

            // OrderBy is stable, so rows with equal DName keep the SchoolCode and RoomName order
            // from the SQL.
            var result = base.Execute(query).OrderBy(x => x.DName).ToArray();
            // ExamDate comes from the left-joined aggregate, so it is null for participants with
            // no remaining exam rows, and OnlyWithExams drops those.
            return OnlyWithExams ? result.Where(x => x.ExamDate != null).ToArray() : result;
        }

        /// <summary>
        /// Counts each participant's distinct exams per subject code reduced by %50 then %20 (kept
        /// when in 9, 10, 11, 13) and per date, then rejoins dat_Exams on that date and the reduced
        /// code. It keeps a count of 2 when that exam's WrittenAndVoiceOneDay is 0 or absent, or a
        /// count of 1 when it is 1. Example: codes 9 and 59 on one date both reduce to 9, giving
        /// ExamCount 2. A participant can come back once per qualifying date.
        /// </summary>
        private Guid[] GetActualParticipants()
        {
            var query =
                new SimpleQuery<Guid>(typeof(RbdSchools), QueryLanguage.Sql,
                    string.Format(
                        @"

            SELECT tt.ParticipantID
            FROM (SELECT t.ParticipantID, t.SubjectCode%50%20 as SubjectCode, t.ExamDate, COUNT(*) AS ExamCount
            FROM (SELECT DISTINCT pe.ParticipantID, e.SubjectCode, e.ExamDate
            FROM rbd_ParticipantsExams pe
            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
            WHERE e.SubjectCode%50%20 IN (9, 10, 11, 13)) t
            GROUP BY t.ParticipantID, t.SubjectCode%50%20, t.ExamDate) tt
            JOIN dat_Exams e ON e.ExamDate = tt.ExamDate AND e.SubjectCode = tt.SubjectCode
            LEFT JOIN orl_ExamsExtensions ee ON ee.ExamGlobalID = e.ExamGlobalID
            WHERE ((COALESCE(ee.WrittenAndVoiceOneDay, 0) = 0 AND tt.ExamCount = 2)
             OR (COALESCE(ee.WrittenAndVoiceOneDay, 0) = 1 AND tt.ExamCount = 1)) AND E.WaveCode = {0}
/*
            UNION
            
            SELECT t.ParticipantID
            FROM (SELECT DISTINCT pe.ParticipantID, e.SubjectCode
            FROM rbd_ParticipantsExams pe
            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
            WHERE e.SubjectCode%50%20 IN (9, 10, 11, 13) and e.WaveCode = {0}) t
            GROUP BY t.ParticipantID, t.SubjectCode%50%20
            HAVING COUNT(*) = 1*/",
                        WaveCode));

            var result = query.Execute().ToArray();
            return result;
        }

        [Parameter]
        public Guid[] SchoolIds { get; set; }

        /// <summary>
        /// Overwritten by BeforeGetQuery on every run and bound as :ActualParticipants.
        /// </summary>
        [Parameter]
        public Guid[] ActualParticipants { get; set; }

        [Parameter]
        public Gia Gia { get; set; }

        [Parameter]
        public TestTypeCode? TestType { get; set; }

        [Parameter]
        public LimitPotencial? LimitPotencial { get; set; }

        [Parameter]
        public Guid? GovernmentId { get; set; }

        [Parameter]
        public Guid? AreaId { get; set; }

        /// <summary>
        /// Bound as :WaveCode in Query and also written as text into the GetActualParticipants SQL.
        /// </summary>
        [Parameter]
        public int? WaveCode { get; set; }

        /// <summary>
        /// Not bound; it only switches slots 9 and 10 in BeforeGetQuery.
        /// </summary>
        public bool WithoutLockedRegistrations { get; set; }

        /// <summary>
        /// Only adds the print-date test on exam rows; the participants stay listed with null exam
        /// columns.
        /// </summary>
        public bool OnlyPrinted { get; set; }

        /// <summary>
        /// Applied in Execute after the query, not in SQL.
        /// </summary>
        public bool OnlyWithExams { get; set; }

        [Parameter]
        public TestTypeCode TestTypeOpus
        {
            get { return TestTypeCode.Opus; }
        }

        [Parameter]
        public TestTypeCode TestTypeEge
        {
            get { return TestTypeCode.Ege; }
        }

        [Parameter]
        public TestTypeCode[] TestTypeOtherAndGve
        {
            get { return new[] { TestTypeCode.Other, TestTypeCode.Gve }; }
        }
    }
}
