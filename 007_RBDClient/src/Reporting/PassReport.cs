/*
 * Builds the data for a pass report. It runs native SQL through Castle ActiveRecord, maps each row
 * into a PassReportExamItem, then groups the rows by school into PassReportItem objects. Each
 * public GetItems overload fills the filter fields of a new PassReport, and GetData then runs the
 * main exam query, adds optional blocked and other-registration-place rows, and attaches each
 * school's rows to it. Every query passes through CreateSimpleQuery, which appends the region,
 * test type and optional filter clauses and binds only the parameters whose clauses it added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Common.Interfaces;
using NHibernate.Transform;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain.Base;

namespace RBD.Client.Reporting
{
    public class PassReport
    {
        /// <summary>
        /// Resolved from the container on every access. Its RegionCode is used both for the region
        /// filter and for the mode check that decides whether the account columns are added.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Also resolved on each access. It supplies the mode flag and the connection-type check
        /// used by GetMpguAccountFields and GetMpguAccountJoins.
        /// </summary>
        private static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        #region [ filter members ]
        /// <summary>
        /// Only the GetItems overloads set these, through object initializers. CreateSimpleQuery
        /// treats a null or empty array, and a null Wave, as no filter on that column.
        /// </summary>
        private int? Wave;
        private Guid[] GovernmentIds;
        private Guid[] AreaIds;
        private Guid[] SchoolIds;
        private Guid[] ParticipantIds;
        private int[] ExamsIds;
        /// <summary>
        /// PrintNewOnly and PrintNoActual feed ExamPassportFilterString, where null behaves like
        /// false.
        /// </summary>
        private bool? PrintNewOnly;
        private bool? PrintNoActual;
        private bool? PrintAllParcipantPass;
        /// <summary>
        /// WithBlocked and AllRegPlaces decide which extra queries GetData runs after GetExams.
        /// </summary>
        private bool WithBlocked;
        private bool AllRegPlaces;
        #endregion

        #region [ methods ]

        /// <summary>
        /// Returns one row per exam assignment of participants whose registration school is S. The
        /// inner joins through rbd_ParticipantsExamsOnStation drop any assignment that has no
        /// station. NotGiaAllowed is 1 when the participant's category equals the current-year
        /// category and property 4 is not '1'. A missing property counts as '0', so such a
        /// participant gets 1.
        /// </summary>
        private PassReportExamItem[] GetExams()
        {
            // This text goes through String.Format here and again in CreateSimpleQuery, so it must
            // contain no literal braces. The fields string ends with a comma so that it slots in
            // before E.ExamGlobalId. The EP left join keeps only passports with status below 8,
            // which leaves the EP columns null when there is no such passport. The text ends on
            // the where clause because CreateSimpleQuery appends further " and ..." conditions.
            var query = CreateSimpleQuery(String.Format(@"select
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
                {0}
                
                E.ExamGlobalId,
                E.TestTypeCode,
                SB.SubjectCode,
                SB.SubjectName,
                E.ExamDate,
                ST.StationCode,
                ST.StationAddress,
                ST.StationName,
                PE.ParticipantsExamsID,
                PE.ExamFormatCode,
				CAST (CASE
					WHEN P.ParticipantCategoryFK = :CurrentYearCategory  AND COALESCE(PP.PValue, '0') != '1' THEN 1
					ELSE 0 
				end as integer) as NotGiaAllowed               

            from 
                rbd_Schools S 
                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                left join rbd_ParticipantProperties PP ON PP.ParticipantId = P.ParticipantID AND PP.Property = :GiaAllowedType
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                left join rbd_ExamPassport EP on EP.ParticipantsExamsID = PE.ParticipantsExamsID
                                             AND ep.ExamPassStatus < 8
                {1}
            where
                P.DeleteType = 0", GetMpguAccountFields(), GetMpguAccountJoins()));
            return query.Execute();
        }

        /// <summary>
        /// Reads exam rows from the history table with ActionType 2 for participants at their
        /// registration school. It keeps only participants that have both property 0 and property
        /// 1, because both are inner joins. Property 1 becomes BlockedDate and property 2, which
        /// may be null, becomes BlockedReason. BlockedInt is always 1, and no station columns are
        /// selected, so those fields stay at their defaults on these items.
        /// </summary>
        private PassReportExamItem[] GetBlockedAdditionalExams()
        {
            // The EP join is still present so that any passport condition from
            // ExamPassportFilterString has EP columns to refer to.
            var query = CreateSimpleQuery(String.Format(@"select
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
                {0}
                
                E.ExamGlobalId,
                SB.SubjectCode,
                SB.SubjectName,
                E.ExamDate,

                PEH.ParticipantsExamsID,
                cast(1 as int) as BlockedInt,
                Prop1.PValue as BlockedDate,
                Prop2.PValue as BlockedReason,
                PEH.ExamFormatCode,
				CAST (CASE
					WHEN P.ParticipantCategoryFK = :CurrentYearCategory  AND COALESCE(PP.PValue, '0') != '1' THEN 1
					ELSE 0 
				end as integer) as NotGiaAllowed
            from 
                rbd_Schools S 
                inner join rbd_Participants P on P.SchoolRegistration = S.SchoolID
                inner join rbd_ParticipantsExams_History PEH on PEH.ParticipantID = P.ParticipantID
                left join rbd_ParticipantProperties PP ON PP.ParticipantId = P.ParticipantID AND PP.Property = :GiaAllowedType
                inner join dat_Exams E on E.ExamGlobalID = PEH.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantProperties Prop0 ON Prop0.ParticipantID = P.ParticipantID AND Prop0.Property = 0
                inner join rbd_ParticipantProperties Prop1 ON Prop1.ParticipantID = P.ParticipantID AND Prop1.Property = 1
                left join rbd_ParticipantProperties Prop2 ON Prop2.ParticipantID = P.ParticipantID AND Prop2.Property = 2
				left join rbd_ExamPassport EP on EP.ParticipantsExamsPropertyId is null
                                            AND ep.ExamPassStatus < 8
                {1}
            where
                P.DeleteType = 0 
				and PEH.ActionType = 2 /* Blocked */", GetMpguAccountFields(), GetMpguAccountJoins()));
            return query.Execute();
        }

        /// <summary>
        /// Reaches schools through rbd_SchoolParticipant rather than the registration school and
        /// keeps only links where the school differs from P.SchoolRegistration. A participant
        /// therefore appears under each other school it is linked to. The station joins are the
        /// same as in GetExams, so assignments without a station are dropped.
        /// </summary>
        private PassReportExamItem[] GetAdditionalExamsAllRegPlaces()
        {
            var query = CreateSimpleQuery(String.Format(@"select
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
                {0}

                E.ExamGlobalId,
                SB.SubjectCode,
                SB.SubjectName,
                E.ExamDate,
                ST.StationCode,
                ST.StationAddress,
                ST.StationName,
                PE.ParticipantsExamsID,
                PE.ExamFormatCode,
				CAST (CASE
					WHEN P.ParticipantCategoryFK = :CurrentYearCategory  AND COALESCE(PP.PValue, '0') != '1' THEN 1
					ELSE 0 
				end as integer) as NotGiaAllowed
                
            from 
                rbd_Participants P
                inner join rbd_SchoolParticipant SP on SP.ParticipantID = P.ParticipantID
                inner join rbd_Schools S on SP.SchoolId = S.SchoolID
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                left join rbd_ParticipantProperties PP ON PP.ParticipantId = P.ParticipantID AND PP.Property = :GiaAllowedType
                inner join dat_Exams E on E.ExamGlobalID = PE.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                left join rbd_ExamPassport EP on EP.ParticipantsExamsID = PE.ParticipantsExamsID
                                            AND ep.ExamPassStatus < 8
                {1}
            where
                P.DeleteType = 0 
                and S.SchoolId != P.SchoolRegistration", GetMpguAccountFields(), GetMpguAccountJoins()));
            return query.Execute();
        }

        /// <summary>
        /// Combines the two previous shapes: blocked history rows (ActionType 2, properties 0 and 1
        /// required) for schools linked through rbd_SchoolParticipant that are not the registration
        /// school. This variant also selects E.TestTypeCode.
        /// </summary>
        private PassReportExamItem[] GetBlockedAdditionalExamsAllRegPlaces()
        {
            var query = CreateSimpleQuery(String.Format(@"select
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
                {0}
                
                E.ExamGlobalId,
                SB.SubjectCode,
                SB.SubjectName,
                E.ExamDate,
                E.TestTypeCode,

                PEH.ParticipantsExamsID,
                cast(1 as int) as BlockedInt,
                Prop1.PValue as BlockedDate,
                Prop2.PValue as BlockedReason,
                PEH.ExamFormatCode,
				CAST (CASE
					WHEN P.ParticipantCategoryFK = :CurrentYearCategory  AND COALESCE(PP.PValue, '0') != '1' THEN 1
					ELSE 0 
				end as integer) as NotGiaAllowed
            from 
                rbd_Participants P
                inner join rbd_SchoolParticipant SP on SP.ParticipantID = P.ParticipantID
                inner join rbd_Schools S on SP.SchoolId = S.SchoolID
                inner join rbd_ParticipantsExams_History PEH on PEH.ParticipantID = P.ParticipantID
                left join rbd_ParticipantProperties PP ON PP.ParticipantId = P.ParticipantID AND PP.Property = :GiaAllowedType
                inner join dat_Exams E on E.ExamGlobalID = PEH.ExamGlobalID
                inner join dat_Subjects SB on SB.SubjectCode = E.SubjectCode
                inner join rbd_ParticipantProperties Prop0 ON Prop0.ParticipantID = P.ParticipantID AND Prop0.Property = 0
                inner join rbd_ParticipantProperties Prop1 ON Prop1.ParticipantID = P.ParticipantID AND Prop1.Property = 1
                left join rbd_ParticipantProperties Prop2 ON Prop2.ParticipantID = P.ParticipantID AND Prop2.Property = 2
				left join rbd_ExamPassport EP on EP.ParticipantsExamsPropertyId is null
                                            AND ep.ExamPassStatus < 8
                {1}
            where
                P.DeleteType = 0 
                and PEH.ActionType = 2 /* Blocked */
                and S.SchoolId != P.SchoolRegistration", GetMpguAccountFields(), GetMpguAccountJoins()));
            return query.Execute();
        }

        /// <summary>
        /// Returns the account columns with a trailing comma, or an empty string. The three
        /// conditions here must match GetMpguAccountJoins exactly; otherwise a query would select
        /// pma columns without joining pma, or join it without using it. Each call checks the
        /// config and the table again, and every query calls both methods.
        /// </summary>
        private string GetMpguAccountFields()
        {
            if (ConfigService.PassRennefenMode(Key.RegionCode) &&
                SqlUtils.CheckExistTable("rbd_ParticipantMpguAccounts") &&
                ConfigService.MssqlConnection)
            {
                return "pma.MpguLogin, pma.MpguPassword,";
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the pma left join under the same three conditions as GetMpguAccountFields.
        /// Because it is a left join, participants without an account row keep their rows, with
        /// null login and password.
        /// </summary>
        private string GetMpguAccountJoins()
        {
            if (ConfigService.PassRennefenMode(Key.RegionCode) &&
                SqlUtils.CheckExistTable("rbd_ParticipantMpguAccounts") &&
                ConfigService.MssqlConnection)
            {
                return "left join rbd_ParticipantMpguAccounts pma on pma.ParticipantID = P.ParticipantID";
            }
            return string.Empty;
        }

        /// <summary>
        /// Appends the region and test type conditions plus seven placeholders, then formats them
        /// with either a clause or an empty string. The appended clauses use the aliases S, E and
        /// P, so every query passed in must define them. For example, SchoolIds = [g1, g2], Wave =
        /// 3 and nothing else set appends " and S.SchoolID in (:SchoolID ) and E.WaveCode = :wave "
        /// and binds only the SchoolID list and wave.
        /// </summary>
        private SimpleQuery<PassReportExamItem> CreateSimpleQuery(string sqlString)
        {
            sqlString += @" and S.REGION = :region 
                and E.TestTypeCode in (:TestTypeCode) {0} {1} {2} {3} {4} {5} {6}";
            
            // Created against the RbdStations type in SQL mode. The rows are not RbdStations
            // entities, because the result transformer below builds PassReportExamItem objects
            // instead.
            var simpleQuery = new SimpleQuery<PassReportExamItem>(typeof(RbdStations), QueryLanguage.Sql,
                string.Format(
                sqlString,
                (GovernmentIds != null && GovernmentIds.Length > 0)
                    ? " and S.GovernmentID in (:governmentId) "
                    : string.Empty,
                (AreaIds != null && AreaIds.Length > 0) ? " and S.AreaFK in (:areaId) " : string.Empty,
                (SchoolIds != null && SchoolIds.Length > 0) ? " and S.SchoolID in (:SchoolID )" : string.Empty,
                (ParticipantIds != null && ParticipantIds.Length > 0) ? " and P.ParticipantID in (:pid) " : string.Empty,
                Wave.HasValue ? " and E.WaveCode = :wave " : string.Empty,
                (ExamsIds != null && ExamsIds.Length > 0) ? " and E.ExamGlobalID in (:examIds) " : string.Empty,
                ExamPassportFilterString())
                );

            // Region, test types 4 and 5, current-year category and property 4 are bound on every
            // query, because each query text refers to them.
            simpleQuery.SetParameter("region", Key.RegionCode);
            simpleQuery.SetParameterList("TestTypeCode", new[] { 4, 5 });
            simpleQuery.SetParameter("CurrentYearCategory", RbdcParticipantCategories.ParticipantBaseOoCurrentYear);
            simpleQuery.SetParameter("GiaAllowedType", 4);
            // Each optional parameter is bound under the same condition that added its clause
            // above, so a change to one condition must also be made to the other.
            if (Wave.HasValue) simpleQuery.SetParameter("wave", Wave.Value);
            if (ExamsIds != null && ExamsIds.Length > 0) simpleQuery.SetParameterList("examIds", ExamsIds);
            if (GovernmentIds != null && GovernmentIds.Length > 0) simpleQuery.SetParameterList("governmentId", GovernmentIds);
            if (AreaIds != null && AreaIds.Length > 0) simpleQuery.SetParameterList("areaId", AreaIds);
            if (ParticipantIds != null && ParticipantIds.Length > 0) simpleQuery.SetParameterList("pid", ParticipantIds);
            if (SchoolIds != null && SchoolIds.Length > 0) simpleQuery.SetParameterList("SchoolID", SchoolIds);
            // AliasToBean maps each column alias to the PassReportExamItem property of the same
            // name. Any column added to a select needs a matching property.
            simpleQuery.SetResultTransformer(Transformers.AliasToBean(typeof(PassReportExamItem)));

            return simpleQuery;
        }

        /// <summary>
        /// Builds the passport condition. Because the EP join only matches status below 8,
        /// "EP.ExamPassStatus &gt; 0" means a status from 1 to 7. With both flags set, a row passes
        /// if it has no passport or a passport with status 1 to 7. With only PrintNewOnly set, only
        /// rows with no passport pass. With neither set, there is no condition.
        /// </summary>
        private string ExamPassportFilterString()
        {
            if (PrintNewOnly.HasValue && PrintNewOnly.Value && PrintNoActual.HasValue && PrintNoActual.Value)
            {
                return " AND (EP.ParticipantsExamsID IS NULL OR EP.ExamPassStatus > 0)";
            }
            else if (PrintNewOnly.HasValue && PrintNewOnly.Value)
            {
                return " AND EP.ParticipantsExamsID IS NULL";
            }
            else if (PrintNoActual.HasValue && PrintNoActual.Value)
            {
                return " AND EP.ExamPassStatus > 0";
            }
            return string.Empty;
        }

        #endregion

        #region [ public methods ]

        /// <summary>
        /// Report for one participant, limited to the given exam ids. Wave stays null and
        /// WithBlocked and AllRegPlaces stay false, so GetData runs only GetExams.
        /// </summary>
        public static List<PassReportItem> GetItems(int[] examids, Guid participantId)
        {
            var report = new PassReport { ExamsIds = examids, ParticipantIds = new[] { participantId } };

            return GetData(report);
        }

        /// <summary>
        /// Report for a list of participants. A null wave drops the wave filter and also stops
        /// GetData from running the blocked queries.
        /// </summary>
        public static List<PassReportItem> GetItems(int? wave, Guid[] participantIds, bool printNewOnly, bool printNoActual, bool printAllParcipantPass, bool withBlocked, bool allRegPlaces, int[] examIds)
        {
            var report = new PassReport
                             {
                                 Wave = wave,
                                 ParticipantIds = participantIds,
                                 PrintNewOnly = printNewOnly,
                                 PrintNoActual = printNoActual,
                                 PrintAllParcipantPass = printAllParcipantPass,
                                 WithBlocked = withBlocked,
                                 AllRegPlaces = allRegPlaces,
                                 ExamsIds = examIds
                             };

            return GetData(report);
        }

        /// <summary>
        /// Report filtered by government, area and school ids. Each null or empty array leaves its
        /// filter out, so passing all of them empty covers the whole region.
        /// </summary>
        public static PassReportItem[] GetItems(int? wave, Guid[] governmentIds, Guid[] areaIds, Guid[] schoolIds, bool printNewOnly, bool printNoActual, bool printAllParcipantPass, bool withBlocked, bool allRegPlaces, int[] examIds)
        {
            var report = new PassReport
                             {
                                 Wave = wave,
                                 GovernmentIds = governmentIds,
                                 AreaIds = areaIds,
                                 SchoolIds = schoolIds,
                                 PrintNewOnly = printNewOnly,
                                 PrintNoActual = printNoActual,
                                 PrintAllParcipantPass = printAllParcipantPass,
                                 WithBlocked = withBlocked,
                                 AllRegPlaces = allRegPlaces,
                                 ExamsIds = examIds
                             };

            return GetData(report).ToArray();
        }

        /// <summary>
        /// Takes the distinct school ids from the rows and loads those schools, producing one item
        /// per school found. Exams is not filled here; GetData assigns it afterwards.
        /// </summary>
        private static PassReportItem[] GetSchoolsByExams(IEnumerable<PassReportExamItem> exams)
        {
            var schoolIds = exams.Select(x => x.SchoolId).Distinct();
            var schools = RbdSchools.FindAll(schoolIds.ToArray());
            var items = schools.Select(x => new PassReportItem {
                GovernmentCode = x.GovernmentCode,
                RegionCode = x.Region,
                SchoolCode = x.SchoolCode,
                SchoolId = x.Id,
                SchoolName = x.SchoolName
            });
            return items.ToArray();
        }

        private static void CorrectExams(IEnumerable<PassReportExamItem> exams)
        {
            foreach (var exam in exams)
            {
            }
        }

        /// <summary>
        /// Runs GetExams first, then adds the optional row sets. The blocked queries run only when
        /// WithBlocked is set and Wave is 3, and the other-place queries run only when AllRegPlaces
        /// is set. The rows are concatenated without removing duplicates.
        /// </summary>
        private static List<PassReportItem> GetData(PassReport report)
        {
            var exams = new List<PassReportExamItem>(report.GetExams());

            // get additional exams marked as blocked
            if (report.WithBlocked && report.Wave != null && report.Wave == 3)
                exams.AddRange(report.GetBlockedAdditionalExams());

            // get additional exams of participants of schools in another regions of education
            if (report.AllRegPlaces)
            {
                // The blocked other-place query is nested here, so it needs AllRegPlaces as well
                // as WithBlocked and wave 3.
                exams.AddRange(report.GetAdditionalExamsAllRegPlaces());
                // get additional exams for participants of schools in another regions of education marked as blocked
                if (report.WithBlocked && report.Wave != null && report.Wave == 3)
                    exams.AddRange(report.GetBlockedAdditionalExamsAllRegPlaces());
            }

            CorrectExams(exams);

            // Schools come only from the collected rows, so a school with no matching rows does
            // not appear in the report.
            var schools = GetSchoolsByExams(exams);
            foreach (var item in schools)
            {
                // Each school receives the rows carrying its SchoolId, including main, blocked and
                // other-place rows. They are sorted by class, then surname, then exam date, so a
                // participant with several exams appears as consecutive rows in date order when no
                // one else in the class shares the surname.
                item.Exams = exams
                    .Where(x => x.SchoolId == item.SchoolId)
                    .OrderBy(x => x.PClass)
                    .ThenBy(x => x.Surname)
                    .ThenBy(x => x.ExamDate)
                    .ToList();
            }
            // The final list is ordered by school code, whatever order the schools were loaded in.
            return schools.OrderBy(item => item.SchoolCode).ToList();
        }
        #endregion
    }
}
