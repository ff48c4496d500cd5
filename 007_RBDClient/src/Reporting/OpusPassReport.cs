/*
 * Builds the data for a pass report grouped by school. A static GetItems overload stores its
 * filters in a new OpusPassReport instance, and GetData runs that instance's SQL queries through
 * Castle ActiveRecord, trims addresses, attaches the exam rows to their schools and sorts them.
 * Every query shares the tail appended by CreateSimpleQuery, which adds the region and test-type
 * conditions, the optional id and wave filters, and the exam-passport filter. The instance fields
 * are therefore the shared state read by all queries. Rows are mapped onto OpusPassReportExamItem
 * by column alias, and schools are loaded separately by id before rows are attached to them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Interfaces;
using PerpetuumSoft.Reporting.Components;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Instances are created by the GetItems overloads and hold the filters for one report run;
    /// their private fields are set through object initializers.
    /// </summary>
    public class OpusPassReport
    {
        /// <summary>
        /// Null means no wave filter; otherwise the value is compared with E.WaveCode.
        /// </summary>
        private int? Wave;
        /// <summary>
        /// Each id array adds an IN condition only when it is non-null and non-empty, so null and
        /// empty both mean no restriction on that column.
        /// </summary>
        private Guid[] GovernmentIds;
        private Guid[] AreaIds;
        private Guid[] SchoolIds;
        private Guid[] ParticipantIds;
        private int[] ExamsIds;
        /// <summary>
        /// PrintNewOnly and PrintNoActual choose the exam-passport condition in
        /// ExamPassportFilterString; null counts as false.
        /// </summary>
        private bool? PrintNewOnly;
        private bool? PrintNoActual;
        private bool? PrintAllParcipantPass;
        /// <summary>
        /// These two flags decide in GetData whether the blocked-exam queries and the
        /// other-linked-school queries are added.
        /// </summary>
        private bool WithBlocked;
        private bool AllRegPlaces;

        /// <summary>
        /// Resolved from the container on each access; supplies the region code bound to :region.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        private static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        #region Запросы
        private OpusPassReportExamItem[] GetExams()
        {
            // Each row is one exam of a non-deleted participant, tied to the registration school S
            // and to the school SS where the exam takes place. The passport join is there for
            // ExamPassportFilterString, which tests EP columns. SchoolFactAddress is coalesced to
            // an empty string so that GetData can call IndexOf on it.
            var query = CreateSimpleQuery(
                @"select
                S.SchoolId as SchoolId,
                S.SchoolCode,

                P.ParticipantId as ParticipantId,
                P.ParticipantCode,
	            P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,
                P.PClass,
                COALESCE(P.ParticipantCode, '') as AuthCode,
                

                E.ExamGlobalId,
                SB.SubjectCode,
                SB.SubjectName,
                E.ExamDate,
                SS.SchoolCode as SSchoolCode,
                coalesce(SS.Address, '') as SchoolFactAddress,
                SS.LawAddress as SchoolLawAddress,
                SS.SchoolName as SSchoolName,
                PE.ParticipantsExamsID
            from 
                rbd_Schools S 
                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantsExamsOnSchool PEOS on PEOS.ParticipantsExamsID = PE.ParticipantsExamsID
                inner join rbd_Schools SS on SS.SchoolID = PEOS.SchoolID
                left join rbd_ExamPassport EP on EP.ParticipantsExamsID = PE.ParticipantsExamsID
                                             AND ep.ExamPassStatus < 8

            where
                P.DeleteType = 0");
            return query.Execute();
        }

        private OpusPassReportExamItem[] GetBlockedAdditionalExams()
        {
            // Rows come from the participants' exam history with ActionType 2, and the participant
            // must have properties 0 and 1. Property 1 supplies BlockedDate, the optional property
            // 2 supplies BlockedReason, and BlockedInt is the constant 1.
            var query = CreateSimpleQuery(
                @"select
                S.SchoolId,
                S.SchoolCode,

                P.ParticipantId,
                P.ParticipantCode,
	            P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,
                P.pClass,
                COALESCE(P.ParticipantCode, '') as AuthCode,

                
                E.ExamGlobalId,
                SB.SubjectCode,
                SB.SubjectName,
                E.ExamDate,

                PEH.ParticipantsExamsID,
                cast(1 as int) as BlockedInt,
                Prop1.PValue as BlockedDate,
                Prop2.PValue as BlockedReason
            from 
                rbd_Schools S 
                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams_History PEH on PEH.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PEH.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantProperties Prop0 ON Prop0.ParticipantID = P.ParticipantID AND Prop0.Property = 0
                inner join rbd_ParticipantProperties Prop1 ON Prop1.ParticipantID = P.ParticipantID AND Prop1.Property = 1
                left join rbd_ParticipantProperties Prop2 ON Prop2.ParticipantID = P.ParticipantID AND Prop2.Property = 2
				left join rbd_ExamPassport EP on EP.ParticipantsExamsPropertyId is null
                                            AND ep.ExamPassStatus < 8

            where
                P.DeleteType = 0 
				and PEH.ActionType = 2 /* Blocked */");
            return query.Execute();
        }

        private OpusPassReportExamItem[] GetAdditionalExamsAllRegPlaces()
        {
            // Schools here are those linked to the participant through rbd_SchoolParticipant,
            // excluding the registration school. The exam place is a station reached through
            // rbd_ParticipantsExamsOnStation and rbd_StationsExams rather than a school.
            var query = CreateSimpleQuery(
                @"select
                S.SchoolId,
                S.SchoolCode,

                P.ParticipantId,
                P.ParticipantCode,
	            P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,
                P.pClass,
                COALESCE(P.ParticipantCode, '') as AuthCode,


                E.ExamGlobalId,
                SB.SubjectCode,
                SB.SubjectName,
                E.ExamDate,
                ST.StationCode,
                ST.StationAddress,
                ST.StationName,
                PE.ParticipantsExamsID
            from 
                rbd_Participants P
                inner join rbd_SchoolParticipant SP on SP.ParticipantID = P.ParticipantID
                inner join rbd_Schools S on SP.SchoolId = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                left join rbd_ExamPassport EP on EP.ParticipantsExamsID = PE.ParticipantsExamsID
                                            AND ep.ExamPassStatus < 8

            where
                P.DeleteType = 0 
                and S.SchoolId != P.SchoolRegistration");
            return query.Execute();
        }

        private OpusPassReportExamItem[] GetBlockedAdditionalExamsAllRegPlaces()
        {
            // Combines the two previous filters: history rows with ActionType 2 for linked schools
            // other than the participant's registration school.
            var query = CreateSimpleQuery(
                @"select
                S.SchoolId,
                S.SchoolCode,

                P.ParticipantId,
                P.ParticipantCode,
	            P.Surname,
                P.Name,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,
                P.pClass,
                COALESCE(P.ParticipantCode, '') as AuthCode,

                
                E.ExamGlobalId,
                SB.SubjectCode,
                SB.SubjectName,
                E.ExamDate,

                PEH.ParticipantsExamsID,
                cast(1 as int) as BlockedInt,
                Prop1.PValue as BlockedDate,
                Prop2.PValue as BlockedReason
            from 
                rbd_Participants P
                inner join rbd_SchoolParticipant SP on SP.ParticipantID = P.ParticipantID
                inner join rbd_Schools S on SP.SchoolId = S.SchoolID
                inner join rbd_ParticipantsExams_History PEH on PEH.ParticipantID = P.ParticipantID
                inner join dat_Exams E on E.ExamGlobalID = PEH.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantProperties Prop0 ON Prop0.ParticipantID = P.ParticipantID AND Prop0.Property = 0
                inner join rbd_ParticipantProperties Prop1 ON Prop1.ParticipantID = P.ParticipantID AND Prop1.Property = 1
                left join rbd_ParticipantProperties Prop2 ON Prop2.ParticipantID = P.ParticipantID AND Prop2.Property = 2
				left join rbd_ExamPassport EP on EP.ParticipantsExamsPropertyId is null
                                            AND ep.ExamPassStatus < 8

            where
                P.DeleteType = 0 
                and PEH.ActionType = 2 /* Blocked */
                and S.SchoolId != P.SchoolRegistration");
            return query.Execute();
        }
        #endregion

        #region Построители запросов
        private SimpleQuery<OpusPassReportExamItem> CreateSimpleQuery(string sqlString)
        {
            // The appended text continues the caller's where clause, so each query must end inside
            // a where clause that uses aliases S, P and E. The SQL must also contain no braces,
            // since the whole string goes through string.Format.
            sqlString += @" and S.REGION = :region 
                and E.TestTypeCode = :TestTypeCode {0} {1} {2} {3} {4} {5} {6}";

            var simpleQuery = new SimpleQuery<OpusPassReportExamItem>(typeof(RbdStations),
                QueryLanguage.Sql,
                string.Format(sqlString,
                (GovernmentIds != null && GovernmentIds.Length > 0) ? " and S.GovernmentID in (:governmentId) " : string.Empty,
                (AreaIds != null && AreaIds.Length > 0) ? " and S.AreaFK in (:areaId) " : string.Empty,
                (SchoolIds != null && SchoolIds.Length > 0) ? " and S.SchoolID in (:SchoolID )" : string.Empty,
                (ParticipantIds != null && ParticipantIds.Length > 0) ? " and P.ParticipantID in (:pid) " : string.Empty,
                (Wave != null) ? " and E.WaveCode = :wave " : string.Empty,
                (ExamsIds != null && ExamsIds.Length > 0) ? " and E.ExamGlobalID in (:examIds) " : string.Empty,
                ExamPassportFilterString()
                ));

            // Rows are always limited to the region of the current key and to test type 3.
            simpleQuery.SetParameter("region", Key.RegionCode);
            simpleQuery.SetParameter("TestTypeCode", 3);//ВИ
            if (Wave != null) simpleQuery.SetParameter("wave", Wave.Value);
            if (ExamsIds != null && ExamsIds.Length > 0) simpleQuery.SetParameterList("examIds", ExamsIds);
            if (GovernmentIds != null && GovernmentIds.Length > 0) simpleQuery.SetParameterList("governmentId", GovernmentIds);
            if (AreaIds != null && AreaIds.Length > 0) simpleQuery.SetParameterList("areaId", AreaIds);
            if (ParticipantIds != null && ParticipantIds.Length > 0) simpleQuery.SetParameterList("pid", ParticipantIds);
            if (SchoolIds != null && SchoolIds.Length > 0) simpleQuery.SetParameterList("SchoolID", SchoolIds);
            // AliasToBean sets OpusPassReportExamItem properties by column alias, so every select
            // alias must match a property name of that type.
            simpleQuery.SetResultTransformer(Transformers.AliasToBean(typeof(OpusPassReportExamItem)));

            return simpleQuery;
        }

        #endregion
        /// <summary>
        /// The EP join only matches passports with a status below 8, so EP.ParticipantsExamsID IS
        /// NULL means no such passport exists. With both flags, exams with no passport or a status
        /// above 0 are kept. PrintNewOnly alone keeps only exams without one. PrintNoActual alone
        /// keeps status above 0, which also drops unmatched rows because a null status fails the
        /// comparison. Example: status 0 is excluded in all three cases; status 3 passes unless
        /// only PrintNewOnly is set.
        /// </summary>
        private string ExamPassportFilterString()
        {
            if ((PrintNewOnly != null && PrintNewOnly.Value) && PrintNoActual != null && PrintNoActual.Value)
                return " AND (EP.ParticipantsExamsID IS NULL OR EP.ExamPassStatus > 0)";

            if (PrintNewOnly != null && PrintNewOnly.Value) return " AND EP.ParticipantsExamsID IS NULL";
            if (PrintNoActual != null && PrintNoActual.Value) return " AND EP.ExamPassStatus > 0";
            return String.Empty;
        }

        /// <summary>
        /// The single-participant variant leaves the wave and both print flags null, so no wave or
        /// passport filter applies; a null examids drops the exam filter.
        /// </summary>
        public static List<OpusPassReportItem> GetItems(int[] examids, Guid participantId)
        {
            OpusPassReport report = new OpusPassReport{ExamsIds = examids, ParticipantIds = new[] { participantId }};
            return GetData(report);
        }

        /// <summary>
        /// The participant-list variant; a null or empty participantIds means no participant
        /// restriction.
        /// </summary>
        public static List<OpusPassReportItem> GetItems(int? wave, Guid[] participantIds, bool printNewOnly, bool printNoActual, bool printAllParcipantPass, int[] examIds)
        {
            OpusPassReport report = new OpusPassReport{Wave = wave, ParticipantIds = participantIds, PrintNewOnly = printNewOnly, PrintNoActual = printNoActual, PrintAllParcipantPass = printAllParcipantPass, ExamsIds = examIds};
            return GetData(report);
        }

        /// <summary>
        /// The territory variant filters by government, area and school ids, each optional, and
        /// returns an array instead of a list.
        /// </summary>
        public static OpusPassReportItem[] GetItems(int? wave, Guid[] governmentIds, Guid[] areaIds, Guid[] schoolIds, bool printNewOnly, bool printNoActual, bool printAllParcipantPass, int[] examIds)
        {
            OpusPassReport report = new OpusPassReport { Wave = wave, GovernmentIds = governmentIds, AreaIds = areaIds, SchoolIds = schoolIds, PrintNewOnly = printNewOnly, PrintNoActual = printNoActual, PrintAllParcipantPass = printAllParcipantPass, ExamsIds = examIds };
            return GetData(report).ToArray();
        }

        private static OpusPassReportItem[] GetSchoolsByExams(IEnumerable<OpusPassReportExamItem> exams)
        {
            // Creates one report item per distinct school id in the rows, copying codes and name
            // from RbdSchools; Exams stays unset until GetData fills it.
            IEnumerable<Guid> schoolIds = exams.Select(x => x.SchoolId).Distinct();
            var schools = RbdSchools.FindAll(schoolIds.ToArray());
            return schools.Select(x => new OpusPassReportItem
            {
                GovernmentCode = x.GovernmentCode,
                RegionCode = x.Region,
                SchoolCode = x.SchoolCode,
                SchoolId = x.Id,
                SchoolName = x.SchoolName,
            }).ToArray();
        }

        private static List<OpusPassReportItem> GetData(OpusPassReport report)
        {
            List<OpusPassReportExamItem> items = new List<OpusPassReportExamItem>(report.GetExams());
            int ind = 0;
            // Blocked rows are added only when WithBlocked is set and Wave equals 3. Rows from
            // other linked schools need AllRegPlaces, and their blocked variant needs both
            // conditions.
            if (report.WithBlocked && report.Wave != null && report.Wave == 3) items.AddRange(report.GetBlockedAdditionalExams());
            if (report.AllRegPlaces)
            {
                items.AddRange(report.GetAdditionalExamsAllRegPlaces());
                if (report.WithBlocked && report.Wave != null && report.Wave == 3) items.AddRange(report.GetBlockedAdditionalExamsAllRegPlaces());
            }
            
            foreach (var item in items)
            {
                // Keeps the text before the first semicolon: "Main St 1; rm 2" becomes "Main St
                // 1". An index of 0 (a leading semicolon) or -1 (no semicolon) leaves the address
                // unchanged.
                ind = item.SchoolFactAddress.IndexOf(";", StringComparison.CurrentCulture);
                if (ind > 0)
                {
                    item.SchoolFactAddress = item.SchoolFactAddress.Substring(0, ind);
                }
            }

            var groupings = GetSchoolsByExams(items);
            foreach (var item in groupings)
            {
                // Rows are matched by the school id selected as S.SchoolId. Each school gets its
                // exams sorted by class, then surname, then exam date, and all rows are scanned
                // once per school.
                item.Exams = (from x in items
                              where x.SchoolId == item.SchoolId
                              orderby x.PClass, x.Surname, x.ExamDate
                              select x).ToList();
            }

            // Schools are returned ordered by SchoolCode.
            var schoolItems = (from item in groupings orderby item.SchoolCode select item).ToList();
            return schoolItems;
        }
    }
}
