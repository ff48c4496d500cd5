/*
 * Builds a per-participant report of exam dates for up to twenty subjects with one native SQL
 * query run through Castle ActiveRecord, and maps each row onto VerifyItem. GetItems gets the
 * subject list from SharedReportData and fills the SQL template with subject codes and optional
 * filter fragments. It then binds only the parameters whose placeholders were put into the text,
 * and sorts and optionally filters the rows in memory. The inner query spreads each participant's
 * exam rows into one column per subject slot and groups by participant, so max() collapses them
 * into a single row. The outer query left-joins that row onto every matching participant of the
 * region, whose code comes from IKeyCode resolved from the container.
 */
using System;
using System.Linq;
using Aspose.Cells;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Common.Enums;
using NHibernate;
using RBD.Client.Interfaces;
using RBD.Resources;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Holds no state: all work goes through the static GetItems, with GetSubjectCode filling the
    /// twenty subject slots of the SQL template.
    /// </summary>
    public class VerifyReport
    {
        private static IKeyCode Key
        {
            // Resolved from the Windsor container on every read; GetItems reads it once, to bind
            // the region parameter.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Null filters are left out of the SQL rather than matched. The test type filter picks
        /// Opus when testType is Opus. Otherwise it picks Ege when the codes from
        /// gia.ToTestTypeCodes() include Ege, and otherwise both Other and Gve. For example, a gia
        /// whose codes include Ege and a null testType yields only Ege exams. Participants with no
        /// exam that passes the inner filters still appear, with null ExamDate and dc columns,
        /// unless onlyWithExams drops them.
        /// </summary>
        public static VerifyItem[] GetItems(int? wave, Gia gia, Guid? moyo, Guid? ate, Guid? oy, LimitPotencial? limitPotencial, bool onlyWithExams, bool onlyPrinted, TestTypeCode? testType)
        {
            // Only the first twenty subjects fill slots dc1 to dc20; any further subjects have no
            // column. If fewer than twenty are returned, the remaining slots get -1 as their code
            // from GetSubjectCode.
            var subjects = SharedReportData.GetSubjects(gia, testType).ToArray();
            // Format slots {0}-{19} are subject codes; {20}-{23} are the optional district,
            // school, area and limitation filters; {24} is the printed-pass filter; {25} is the
            // test type; {26}/{27} are the Gia expression and {28}/{29} the participant filter,
            // each placed once in the inner and once in the outer query; {30} is the optional wave
            // filter. Slots {20}-{23} go into both levels, so their parameters bind in both.
            var query = new SimpleQuery<VerifyItem>(typeof(RbdParticipants), QueryLanguage.Sql,
               String.Format(@"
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
		                case when S.SubjectCode = {0} then E.ExamDate else '' end as dc1,
		                case when S.SubjectCode = {1} then E.ExamDate else '' end as dc2,
		                case when S.SubjectCode = {2} then E.ExamDate else '' end as dc3,
		                case when S.SubjectCode = {3} then E.ExamDate else '' end as dc4,
		                case when S.SubjectCode = {4} then E.ExamDate else '' end as dc5,
		                case when S.SubjectCode = {5} then E.ExamDate else '' end as dc6,
		                case when S.SubjectCode = {6} then E.ExamDate else '' end as dc7,
		                case when S.SubjectCode = {7} then E.ExamDate else '' end as dc8,
		                case when S.SubjectCode = {8} then E.ExamDate else '' end as dc9,
		                case when S.SubjectCode = {9} then E.ExamDate else '' end as dc10,
		                case when S.SubjectCode = {10} then E.ExamDate else '' end as dc11,
		                case when S.SubjectCode = {11} then E.ExamDate else '' end as dc12,
		                case when S.SubjectCode = {12} then E.ExamDate else '' end as dc13,
                        case when S.SubjectCode = {13} then E.ExamDate else '' end as dc14,
                        case when S.SubjectCode = {14} then E.ExamDate else '' end as dc15,
                        case when S.SubjectCode = {15} then E.ExamDate else '' end as dc16,
                        case when S.SubjectCode = {16} then E.ExamDate else '' end as dc17,
		                case when S.SubjectCode = {17} then E.ExamDate else '' end as dc18,
                        case when S.SubjectCode = {18} then E.ExamDate else '' end as dc19,
		                case when S.SubjectCode = {19} then E.ExamDate else '' end as dc20,
						EP.ExamPassStatus
	                from 
		                rbd_Participants P
		                inner join rbd_ParticipantsExams PE on P.ParticipantID = PE.ParticipantID
		                inner join dat_Exams E on PE.ExamGlobalID = E.ExamGlobalID
		                inner join dat_Subjects S on E.SubjectCode = S.SubjectCode and E.SchemeVersionID = S.SchemeVersionID
		                inner join rbd_Schools SB on SB.SchoolID = P.SchoolRegistration
						left join rbd_ExamPassport EP on EP.ParticipantsExamsId = PE.ParticipantsExamsId
                            AND ep.ExamPassStatus < 8
	                where 
		                P.DeleteType = 0
                        
                        and {26}
                        and {28}
                        {30}
                        and P.Region = :region
                        {20}
                        {21}
                        {22}
                        {23}
						{24}
                        {25}                    
                ) A
                group by 
	                A.PeopleId
                ) B on B.PeopleId = P.ParticipantID
            where 
                P.Region = :region 
                and P.DeleteType = 0 
                and {27}
                and SB.DeleteType = 0
                and {29}
                {20}
                {21}
                {22}
                {23}
            order by
                SchoolCode,
                RoomName
            ",
               GetSubjectCode(subjects, 0),
               GetSubjectCode(subjects, 1),
               GetSubjectCode(subjects, 2),
               GetSubjectCode(subjects, 3),
               GetSubjectCode(subjects, 4),
               GetSubjectCode(subjects, 5),
               GetSubjectCode(subjects, 6),
               GetSubjectCode(subjects, 7),
               GetSubjectCode(subjects, 8),
               GetSubjectCode(subjects, 9),
               GetSubjectCode(subjects, 10),
               GetSubjectCode(subjects, 11),
               GetSubjectCode(subjects, 12),
               GetSubjectCode(subjects, 13),
               GetSubjectCode(subjects, 14),
               GetSubjectCode(subjects, 15),
               GetSubjectCode(subjects, 16),
               GetSubjectCode(subjects, 17),
               GetSubjectCode(subjects, 18),
               GetSubjectCode(subjects, 19),
               moyo.HasValue ? " and SB.GovernmentID = :gid " : string.Empty,
               oy.HasValue ? " and SB.SchoolID = :sid " : string.Empty,
               ate.HasValue ? " and SB.AreaFK = :aid " : string.Empty,
               limitPotencial.HasValue ? " and P.LimitPotencial = :limit " : string.Empty,
               onlyPrinted ? " and EP.ExamPassLastPrintDate IS NOT NULL " : string.Empty,
               testType.HasValue && testType.Value == TestTypeCode.Opus
                   ? string.Format(" and E.TestTypeCode = {0}", (int)TestTypeCode.Opus)
                   : gia.ToTestTypeCodes().Contains((int)TestTypeCode.Ege)
                       ? string.Format(" and E.TestTypeCode = {0}", (int)TestTypeCode.Ege)
                       : string.Format(" and E.TestTypeCode in ({0},{1}) ", (int)TestTypeCode.Other, (int)TestTypeCode.Gve),
               PeopleCountReport.BuildGiaExpression("P.Gia", gia, testType),
               PeopleCountReport.BuildGiaExpression("P.Gia", gia, testType),
               RBD.Client.Components.SqlHelper.OnlyTrueParticipants("P"), 
               RBD.Client.Components.SqlHelper.OnlyTrueParticipants("P"),
               wave.HasValue ? " and E.WaveCode = :wave " : string.Empty));

            // The SQL contains ":wave" only when a wave is given, so it is bound only in that
            // case.
            if (wave.HasValue)
                query.SetParameter("wave", wave.Value);
            // The gid, sid, aid and limit placeholders each appear in both the inner and the outer
            // query, and a single named binding covers both occurrences. The bound names follow
            // the arguments: moyo to gid, oy to sid, ate to aid.
            if (moyo.HasValue)
                query.SetParameter("gid", moyo.Value);
            if (oy.HasValue)
                query.SetParameter("sid", oy.Value);
            if (ate.HasValue)
                query.SetParameter("aid", ate.Value);
            // Bound as the enum's integer value, since the SQL compares it directly with
            // P.LimitPotencial.
            if (limitPotencial.HasValue)
                query.SetParameter("limit", (int)limitPotencial.Value);

            // Bound unconditionally, because :region appears in both query levels whatever filters
            // are chosen.
            query.SetParameter("region", Key.RegionCode);
            // AliasToBean sets each VerifyItem property from the column alias of the same name
            // (GovernmentId, dc1 to dc20, ExamPassStatus and so on). Renaming an alias in the SQL
            // therefore needs the matching property to be renamed.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(VerifyItem)));
            // The in-memory sort by DName replaces the SQL ordering as the primary key. Because
            // LINQ OrderBy is stable, rows with equal DName keep the SchoolCode, RoomName order
            // from the query.
            var items = query.Execute().OrderBy(x => x.DName).ToArray();
            
            // ExamDate is max(E.ExamDate) from the left-joined subquery, so it is null only for
            // participants with no exam row passing the inner filters; onlyWithExams removes
            // exactly those.
            return onlyWithExams ? items.Where(x => x.ExamDate != null).ToArray() : items;
        }

        /// <summary>
        /// Returns the code of the subject at index, or -1 when the array has no element there. For
        /// example, with three subjects, index 2 gives subjects[2].SubjectCode and index 5 gives
        /// -1.
        /// </summary>
        private static int GetSubjectCode(SubjectItem[] subjects, int index)
        {
            // An empty subject list gives -1 for every slot, so all twenty dc columns compare
            // against -1.
            if (subjects.Length == 0)
                return -1;
            if (subjects.Length > index)
                return subjects[index].SubjectCode;
            // Reached when index is at or past the end of a non-empty array.
            return -1;

        }
    }
}
