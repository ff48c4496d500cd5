/*
 * Builds a report of registered participant counts per exam, with one row per school or per
 * station in the current region and one column per exam. GetExams picks and orders the exams, and
 * the two header builders and GetItems each call it with the same filters, so header entries and
 * count positions line up. GetItems runs a raw SQL row query, runs a separate column query for
 * per-row, per-exam counts, and then matches the two in memory. The region code and the lock
 * setting are resolved from the container on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Reporting.ReportingQueries;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Interfaces;
using RBD.Client.Domain;
using NHibernate.Criterion;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using NHibernate;
using RBD.Client.Common.Entity.Reporting;


namespace RBD.Client.Reporting
{
	public class ParticipantCountByExam
	{
        /// <summary>
        /// Supplies RegionCode, which both row queries bind as the :region parameter.
        /// </summary>
        private static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        /// <summary>
        /// BlockByDateEnabled is passed to both column queries as WithoutLockedRegistrations.
        /// </summary>
        private static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }

        private static List<PCountByExamExamItem> GetExams(int wave, RBD.Common.Enums.Gia gia, IEnumerable<string> dates)
        {
            // Loads every exam and filters in memory. An empty dates sequence disables the date
            // filter, and Gia.None disables the test type filter. Sorting by date and then subject
            // code sets the column order that the headers and the count strings all share.
            return RBD.Client.Domain.DatExams
                .FindAll()
                .Where(item => item.WaveCode == wave)
                .Where(item => dates.Contains(item.ExamDate) || !dates.Any())
                .Where(c => gia != RBD.Common.Enums.Gia.None ? gia.ToTestTypeCodes().Contains(c.TestTypeCode) : true)
                .OrderBy(item => item.ExamDate)
                .ThenBy(item => item.SubjectCode.SubjectCode)
                .Select(item => new PCountByExamExamItem()
                {
                    ExamGlobalId = item.ExamGlobalID,
                    SubjectCode = item.SubjectCode.SubjectCode,
                    SubjectName = item.SubjectCode.SubjectName,
                    ExamDate = item.ExamDate
                })
                .ToList();

        }

        public static string GetDateHeader(int wave, RBD.Common.Enums.Gia gia, IEnumerable<string> examDates)
        {
            var exams = GetExams(wave, gia, examDates);

            // Distinct keeps first-seen order, and since exams are already sorted by date, each
            // date appears once in date order.
            var dates = exams.Select(x => x.ExamDate).Distinct().ToList();

            // Pairs each date with its exam count; for example, two exams on d1 and one on d2 give
            // "d1^2;d2^1".
            return String.Join(";", dates.Select(item => String.Format("{0}^{1}", item, exams.Count(x => x.ExamDate == item))).ToArray());

        }

        public static string GetSubjectHeader(int wave, RBD.Common.Enums.Gia gia, IEnumerable<string> dates)
        {
            var exams = GetExams(wave, gia, dates);
            // Produces one "code - name" entry per exam, separated by ^, in the same order as the
            // counts in PeopleRegistired.
            return String.Join("^", exams.Select(x => String.Format("{0} - {1}", x.SubjectCode, x.SubjectName)).ToArray());
        }

        private static PCountByExamItem[] GetSchoolItems(Guid? governmentId, Guid? areaId)
            {
                // Slots {0} and {1} add government and area filters only when those ids have
                // values. The column aliases must match PCountByExamItem property names for the
                // AliasToBean transformer.
                var completeQuery = String.Format
                 (
                 @"

            select
	            G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                
                S.SchoolID as RowId,
                S.SchoolCode as RowCode
            from
                rbd_Schools S
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbd_Areas A on A.AreaID = S.AreaFK
            where
                S.Region = :region and S.DeleteType = 0 {0} {1}
                
            ", governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty, areaId.HasValue ? " and S.AreaFK = :areaId " : string.Empty
            );

                var simpleQuery = new SimpleQuery<PCountByExamItem>(
                    typeof(RbdStations),
                    QueryLanguage.Sql,
                    completeQuery);

                simpleQuery.SetParameter("region", Key.RegionCode);

                // Parameters are bound only when their filter clause was added to the SQL text, so
                // the text and the bindings stay in step.
                if (governmentId.HasValue) simpleQuery.SetParameter("governmentId", governmentId.Value);
                if (areaId.HasValue) simpleQuery.SetParameter("areaId", areaId.Value);

                // Maps each SQL alias onto the PCountByExamItem property of the same name.
                simpleQuery.SetResultTransformer(Transformers.AliasToBean(typeof(PCountByExamItem)));

                return simpleQuery.Execute();
  
        }

        private static PCountByExamItem[] GetStationItems(Guid? governmentId, Guid? areaId)
        {
            // Same shape as the school query, but it reads stations, whose area column is AreaID
            // instead of AreaFK.
            var completeQuery = String.Format
             (
             @"

            select
                G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                            
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                            
                ST.StationID as RowId,
                ST.StationCode as RowCode
            from
	            rbd_Stations ST
                inner join rbd_Governments G on G.GovernmentID = ST.GovernmentID
                inner join rbd_Areas A on A.AreaID = ST.AreaID
            where
	            ST.Region = :region and ST.DeleteType = 0 {0} {1}
                
            ", governmentId.HasValue ? " and ST.GovernmentID = :governmentId " : string.Empty, areaId.HasValue ? " and ST.AreaID = :areaId " : string.Empty
            );

            var simpleQuery = new SimpleQuery<PCountByExamItem>(
                typeof(RbdStations),
                QueryLanguage.Sql,
                completeQuery);

            simpleQuery.SetParameter("region", Key.RegionCode);

            if (governmentId.HasValue) simpleQuery.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue) simpleQuery.SetParameter("areaId", areaId.Value);

            simpleQuery.SetResultTransformer(Transformers.AliasToBean(typeof(PCountByExamItem)));

            return simpleQuery.Execute();

        }

        public static PCountByExamItem[] GetItems(int wave, RBD.Common.Enums.Gia gia, Guid? governmentId, Guid? areaId, ReportDataType RowType, bool notEmpty, IEnumerable<string> examDates)
		{
            // Only the exam ids are kept, in GetExams order, and the loop below walks them for
            // each row.
            var exams = GetExams(wave, gia, examDates).Select(x => x.ExamGlobalId);

            PCountByExamItem[] rows;
            PCountByExamColumnItem[] columnItems;

            // Any RowType other than ByShoolInArea falls through to station rows.
            if (RowType == ReportDataType.ByShoolInArea)
            {
                rows = GetSchoolItems(governmentId, areaId);

                columnItems = new PCountByExamColumnItemQuery() 
                {
                    AreaId = areaId,
                    GovernmentId = governmentId,
                    ExamDates = examDates.ToArray(),
                    Gia = gia,
                    WaveCode = wave,
                    WithoutLockedRegistrations = ConfigService.BlockByDateEnabled


                }.Execute();
                
            }
            else
            {
                rows = GetStationItems(governmentId, areaId);
                columnItems = new GetStationColumnsDataQuery()
                {
                    AreaId = areaId,
                    GovernmentId = governmentId,
                    ExamDates = examDates.ToArray(),
                    Gia = gia,
                    WaveCode = wave,
                    WithoutLockedRegistrations = ConfigService.BlockByDateEnabled
                }.Execute();
            }

            foreach (var item in rows)
            {

                item.PeopleRegistired = String.Empty;

                var counts = new List<long>();

                foreach (var exam in exams)
                {
                    // Sums every column item for this exam and row; the result is 0 when none
                    // match, so each exam always keeps its position.
                    counts.Add(columnItems.Where(x => x.ExamGlobalId == exam && x.RowId == item.RowId).Sum(x => x.PCount));
                }

                // For example, counts 3, 0, 5 give RegisteredCount 8 and PeopleRegistired "3;0;5".
                item.RegisteredCount = counts.Sum();

                item.PeopleRegistired = String.Join(";", counts.Select(x => x.ToString()).ToArray());
            }


            // When notEmpty is set, rows with a total of zero are dropped; otherwise every row is
            // returned.
            if (notEmpty)
            {
                return rows.Where(x => x.RegisteredCount != 0).ToArray();
            }
            else return rows;

		}

	}
}
