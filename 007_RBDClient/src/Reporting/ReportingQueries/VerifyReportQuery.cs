/*
 * Builds the verification list: one row per non-deleted participant of a non-deleted school, with
 * school, area and government data, personal and document fields, and exam columns dc1 to dc22 for
 * the chosen wave. SubjectCodes, taken from SharedReportData for the current Gia and TestTypeCode,
 * decides by position which subject fills which column. Subquery A gives one row per participant
 * exam with only that subject's column filled. B folds these rows into one per participant with
 * max, and the outer query left-joins B so participants without matching exams still appear.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;
using RBD.Client.Reporting.ReportQueries;
using RBD.Client.Components;

namespace RBD.Client.Reporting.ReportingQueries
{
    public class VerifyReportQuery : ReportBaseQuery<VerifyItem>
    {
        /// <summary>
        /// Each dc column is a case in A that gives the exam date, with slot {11} appended, when
        /// the subject equals the code at that position, and an empty string otherwise. Worked
        /// case: with SubjectCodes [1, 2, 5], a participant with exams in subjects 1 and 5 gives
        /// two A rows, one filling dc1 and one filling dc3. Max folds them into one row with dc1
        /// and dc3 set and dc2 empty.
        /// </summary>
        protected override string Query
        {
            get
            {
                // Slots {0} to {3} and {8} appear both inside A and in the outer where, and the
                // same text fits both because each scope names its tables P and SB. Slot {4}
                // appears only inside A, so it narrows which exams fill the columns but not which
                // participants are listed. The passport status test is in the on clause, so a
                // passport of status 8 or more yields nulls rather than removing the exam row.
                return @"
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
                B.dc21,
                B.dc22,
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
                    max(A.dc21) dc21,
                    max(A.dc22) dc22,
					max(A.ExamPassStatus) as ExamPassStatus
                from
                (
	                select 
		                P.ParticipantID as PeopleId,
                        E.ExamDate,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 0) + @" then E.ExamDate {11} else '' end as dc1,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 1) + @" then E.ExamDate {11} else '' end as dc2,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 2) + @" then E.ExamDate {11} else '' end as dc3,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 3) + @" then E.ExamDate {11} else '' end as dc4,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 4) + @" then E.ExamDate {11} else '' end as dc5,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 5) + @" then E.ExamDate {11} else '' end as dc6,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 6) + @" then E.ExamDate {11} else '' end as dc7,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 7) + @" then E.ExamDate {11} else '' end as dc8,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 8) + @" then E.ExamDate {11} else '' end as dc9,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 9) + @" then E.ExamDate {11} else '' end as dc10,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 10) + @" then E.ExamDate {11} else '' end as dc11,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 11) + @" then E.ExamDate {11} else '' end as dc12,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 12) + @" then E.ExamDate {11} else '' end as dc13,
                        case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 13) + @" then E.ExamDate {11} else '' end as dc14,
                        case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 14) + @" then E.ExamDate {11} else '' end as dc15,
                        case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 15) + @" then E.ExamDate {11} else '' end as dc16,
                        case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 16) + @" then E.ExamDate {11} else '' end as dc17,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 17) + @" then E.ExamDate {11} else '' end as dc18,
                        case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 18) + @" then E.ExamDate {11} else '' end as dc19,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 19) + @" then E.ExamDate {11} else '' end as dc20,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 20) + @" then E.ExamDate {11} else '' end as dc21,
		                case when S.SubjectCode = " + GetSubjectCode(SubjectCodes, 21) + @" then E.ExamDate {11} else '' end as dc22,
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
                        and S.SubjectCode IN (:SubjectCodes)
                        {0}
                        {1}
                        {2}
                        {3}
						{4}
                        {8}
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
                {8}
            order by
                SchoolCode,
                RoomName
            ";
            }
        }

        /// <summary>
        /// Returns the code at index, or -1 past the end of the array, so each of the 22 columns
        /// always has a code to compare. With fewer subjects, the extra columns stay empty unless a
        /// subject has code -1. A code past index 21 gets no column.
        /// </summary>
        private static int GetSubjectCode(int[] subjectCodes, int index)
        {
            return subjectCodes.Length > index ? subjectCodes[index] : -1;
        }

        protected override void BeforeGetQuery()
        {
            // Slot indices match the placeholders in Query; slots 5 to 7 appear nowhere there and
            // are not set. A null or empty SchoolIds leaves the school filter off.
            SetStrParam(0, GovernmentId.HasValue, "and SB.GovernmentID = :GovernmentId");
            SetStrParam(1, SchoolIds != null && SchoolIds.Any(), "and SB.SchoolID IN (:SchoolIds)");
            SetStrParam(2, AreaId.HasValue, "and SB.AreaFK = :AreaId");
            SetStrParam(3, LimitPotencial.HasValue, "and P.LimitPotencial = :LimitPotencial");
            // The print-date test runs on the left-joined passport, so an exam with no passport,
            // or with only passports of status 8 and above, is dropped as well.
            SetStrParam(4, OnlyPrinted, "and EP.ExamPassLastPrintDate IS NOT NULL");
            // Slot 8 is set without a flag, so the Gia expression, built here from TestTypeCode as
            // well, always applies inside A and in the outer where.
            SetStrParam(8, String.Format("and {0}", PeopleCountReport.BuildGiaExpression("P.Gia", Gia, TestTypeCode)));
            // Slot 10 reads l from the join that slot 9 adds, so both follow one flag. Both sit
            // only inside A, so a locked registration empties its subject column but does not hide
            // the participant.
            SetStrParam(9, WithoutLockedRegistrations, " LEFT JOIN rbd_Locks l ON l.ObjectId = pe.ParticipantID AND l.ExamGlobalId = pe.ExamGlobalID AND l.ObjectTypeCode = 1 ");
            SetStrParam(10, WithoutLockedRegistrations, " and COALESCE(l.LockStatusCode, 0) = 0 ");
            // Slot 11 follows E.ExamDate in every case. For an exam whose test type is
            // :GveTestTypeCode, it appends an underscore and the format code, using 0 when that
            // code is null. A GVE exam in format 2 therefore reads as its date followed by _2, and
            // other exams get nothing appended.
            SetStrParam(11, SqlHelper.Concat + " case when e.TestTypeCode = :GveTestTypeCode then cast('_' as varchar(255)) " + SqlHelper.Concat + " cast(COALESCE(PE.ExamFormatCode, 0) as varchar(255)) else '' end");
        }

        /// <summary>
        /// Returns an empty array without running the query when there are no subjects. Otherwise
        /// the SQL order by school code and room name is replaced by DName; OrderBy is stable, so
        /// rows with equal DName keep the SQL order. OnlyWithExams then drops participants with no
        /// B row, whose ExamDate is null.
        /// </summary>
        protected override VerifyItem[] Execute(SimpleQuery<VerifyItem> query)
        {
            if (!SubjectCodes.Any())
                return new VerifyItem[0];

            var result = base.Execute(query).OrderBy(x => x.DName).ToArray();
            return OnlyWithExams ? result.Where(x => x.ExamDate != null).ToArray() : result;
        }

        [Parameter]
        public Guid[] SchoolIds { get; set; }

        [Parameter]
        public Gia Gia { get; set; }

        [Parameter]
        public TestTypeCode TestTypeCode { get; set; }

        [Parameter]
        public LimitPotencial? LimitPotencial { get; set; }

        [Parameter]
        public Guid? GovernmentId { get; set; }

        [Parameter]
        public Guid? AreaId { get; set; }

        [Parameter]
        public int? WaveCode { get; set; }

        /// <summary>
        /// Fixed to Gve and bound as :GveTestTypeCode for the case in slot 11.
        /// </summary>
        [Parameter]
        public TestTypeCode GveTestTypeCode { get { return TestTypeCode.Gve; } }

        /// <summary>
        /// These flags are not bound parameters: the first two only change the query text, and
        /// OnlyWithExams only filters rows in Execute.
        /// </summary>
        public bool WithoutLockedRegistrations { get; set; }
        public bool OnlyPrinted { get; set; }
        public bool OnlyWithExams { get; set; }

        /// <summary>
        /// Recomputed from Gia and TestTypeCode on every read, so both must be set before the query
        /// text is built or Execute runs. The order that GetSubjects returns decides each subject's
        /// dc column.
        /// </summary>
        [Parameter]
        public int[] SubjectCodes
        {
            get
            {
                return SharedReportData.GetSubjects(Gia, TestTypeCode)
                    .Select(x => x.SubjectCode).ToArray();
            }
        }
    }
}
