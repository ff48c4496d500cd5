/*
 * Builds per-school people-count report rows by running a main query for registration totals and a
 * second query for per-subject exam counts, then joining them in memory against the subject list
 * for the chosen Gia. Both queries get identical filters, including dropping locked registrations
 * when the config service has date blocking enabled. The remaining helpers turn a Gia flag set
 * into SQL WHERE fragments, returning "1=1" when no condition applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Common.Enums;
using Castle.ActiveRecord;
using RBD.Client.Helpers;
using RBD.Client.Reporting.ReportingQueries;
using RBD.Common.Interfaces;
using SubjectItem = RBD.Client.Common.Entity.Reporting.SubjectItem;

namespace RBD.Client.Reporting
{
    public class PeopleCountReport
    {
        public static IEnumerable<PeopleCountItem> GetItems(int? wave, Gia gia, Guid? moyo, Guid? ate, bool notEmpty)
        {
            var query = new PeopleCountReportMainQuery
            {
                GovernmentId = moyo,
                AreaId = ate,
                WaveCode = wave,
                Gia = gia,
                WithoutLockedRegistrations = ConfigService.BlockByDateEnabled
            };

            var result = query.Execute();
            // Materialised with ToList so Exists and First can scan the same rows once per school
            // and subject.
            var exams = new PeopleCountReportSlaveQuery
            {
                GovernmentId = moyo,
                AreaId = ate,
                WaveCode = wave,
                Gia = gia,
                WithoutLockedRegistrations = ConfigService.BlockByDateEnabled
            }.Execute().ToList();
            var subjects = SharedReportData.GetSubjects(gia, null);
            // Each school gets one exam entry per subject, and a school and subject pair absent
            // from the exam rows counts as 0. The Select is not materialised, so rows are rebuilt
            // each time the caller enumerates the result.
            var list = result.Select(school => new PeopleCountItem
            {
                GovernmentId = school.GovernmentId,
                GovernmentCode = school.GovernmentCode,
                GovernmentName = school.GovernmentName,
                AreaId = school.AreaId,
                AreaCode = school.AreaCode,
                AreaName = school.AreaName,
                SchoolId = school.SchoolId,
                SchoolCode = school.SchoolCode,
                SchoolName = school.SchoolName,
                RegisteredInSchools = school.RegisteredInSchools,
                RegisteredOnWave = school.RegisteredOnWave,
                NotRegistered = school.NotRegistered,
                SubjectExams = subjects.Select(subject => new PeopleCountExams
                {
                    SchoolId = school.SchoolId,
                    SubjectCode = subject.SubjectCode,
                    PeopleCount = exams.Exists(x => x.SchoolId == school.SchoolId
                                               && x.SubjectCode == subject.SubjectCode)
                                  ? exams
                                      .First(x => x.SchoolId == school.SchoolId && x.SubjectCode == subject.SubjectCode)
                                      .PeopleCount
                                  : 0
                }).ToList()
            });
            // With notEmpty set, schools with zero registrations on the wave are left out.
            return notEmpty ? list.Where(x => x.RegisteredOnWave != 0) : list;
        }

        private static IConfigService ConfigService
        {
            get
            {
                // Resolved from the container on every access, so GetItems resolves it twice.
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        public static string BuildGiaExpression(string parameter, Gia gia, TestTypeCode? testType)
        {
            // The Gve test type ignores the Gia filter and gets an always-true condition.
            if (testType.HasValue && testType.Value == TestTypeCode.Gve)
            {
                return "1=1";
            }
            return BuildGiaExpression(parameter, gia);
        }
        public static string BuildGiaExpression(string parameter, Gia gia)
        {
            var res = new List<string>();
            // Each Gia bit set in gia adds one FlagIsSet condition; for Gia9 combined with Gia11
            // the result is "(cond9 OR cond11)".
            if (((int)gia & (int)Gia.Gia9) == (int)Gia.Gia9) res.Add(SqlHelper.FlagIsSet(parameter, (int)Gia.Gia9));
            if (((int)gia & (int)Gia.Gia11) == (int)Gia.Gia11) res.Add(SqlHelper.FlagIsSet(parameter, (int)Gia.Gia11));
            if (((int)gia & (int)Gia.Other) == (int)Gia.Other) res.Add(SqlHelper.FlagIsSet(parameter, (int)Gia.Other));
            // A gia with none of the three bits set filters nothing.
            if (res.Count == 0) return "1=1";
            return string.Format("({0})",string.Join(" OR ", res.ToArray()));
        }

        public static string BuildTestTypeCodeExpression(string parameter, Gia gia)
        {
            var res = new List<string>();
            var codes = gia.ToTestTypeCodes();
            // With no codes the filter is always true; otherwise the codes' ToString forms are
            // joined by commas into an IN list on parameter.
            if (codes.Length == 0) return "1=1";
            return string.Format("{0} IN ({1})", parameter, string.Join(",", codes.Select(c => c.ToString()).ToArray()));
        }

    }
}
