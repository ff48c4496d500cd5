/*
 * Builds report rows that give per-subject appointment totals for each area or government of the
 * current region. GetItems picks the groups, runs a PPEAppointmentExamCalculation for each group,
 * keeps only Result and ResultVerbal totals, sums them per subject code and joins the sums with
 * "^". GetSubjects sets the column order used both by those sums and by GetSubjectsString.
 */
namespace RBD.Client.Reporting
{
    using System.Collections.Generic;
    using System.Linq;

    using TORNETOR.Client.Dto.Interfaces;

    using NHibernate.Transform;

    using RBD.Client.Common.Entity.Reporting;
    using RBD.Client.Domain;
    using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;

    using Castle.ActiveRecord.Queries;

    using RBD.Client.Domain.Extensions;
    using RBD.Common.Enums;

    public class StationAppointment
    {
        /// <summary>
        /// Yields one item per found exam, sorted by subject code, so two exams with the same
        /// subject code give two entries; this order fixes the column order in GetItems.
        /// </summary>
        public static List<StationAppointmentSubjectItem> GetSubjects(int[] examIds)
        {
            var items =
                DatExams.FindAll(examIds).OrderBy(item => item.SubjectCode.SubjectCode).Select(
                    item =>
                    new StationAppointmentSubjectItem()
                        {
                            SubjectCode = item.SubjectCode.SubjectCode,
                            SubjectName = item.SubjectCode.SubjectName
                        }).ToList();

            return items;
        }

        public static string GetSubjectsString(int[] examIds)
        {
            // Uses the same "^" separator and order as the values built in GetItems, so header
            // positions line up with them.
            return string.Join("^", GetSubjects(examIds).Select(x => x.Subject).ToArray());
        }

        private static List<DetailAppointmentItem> GetGovernments(System.Guid? governmentId)
        {
            // The governmentId clause and its SetParameter call are guarded by the same HasValue
            // check, so the named parameter is bound only when the SQL contains it.
            var query = new SimpleQuery<DetailAppointmentItem>(
                typeof(RbdStations),
                QueryLanguage.Sql,
                $@"
            select
                distinct

                G.GovernmentId as GroupId,
                G.GovernmentCode as GroupCode,
                G.GovernmentName as GroupName
            from
                rbd_Governments G
            where
                G.Region = :region and G.DeleteType = 0 {(governmentId.HasValue ? " and G.GovernmentID = :governmentId " : string.Empty)}
            ");

            query.SetParameter("region", Key.RegionCode);

            if (governmentId.HasValue)
            {
                query.SetParameter("governmentId", governmentId.Value);
            }

            // The column aliases GroupId, GroupCode and GroupName must match DetailAppointmentItem
            // property names for AliasToBean to fill them.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(DetailAppointmentItem)));

            return query.Execute().ToList();
        }

        private static List<DetailAppointmentItem> GetAreas(System.Guid? areaId)
        {
            // Mirrors GetGovernments, but areas are filtered by IsDeleted = 0 rather than
            // DeleteType = 0.
            var query = new SimpleQuery<DetailAppointmentItem>(
                typeof(RbdStations),
                QueryLanguage.Sql,
                $@"
            select
	            distinct

                A.AreaID as GroupId,
                A.AreaCode as GroupCode,
                A.AreaName as GroupName
            from
                rbd_Areas A
            where
                A.Region = :region and A.IsDeleted = 0 {(areaId.HasValue ? " and A.AreaId = :areaId " : string.Empty)}
            ");

            query.SetParameter("region", Key.RegionCode);

            if (areaId.HasValue)
            {
                query.SetParameter("areaId", areaId.Value);
            }

            query.SetResultTransformer(Transformers.AliasToBean(typeof(DetailAppointmentItem)));

            return query.Execute().ToList();
        }

        private static List<ExamCalculationTotals> GetAppointment(int[] examIds, System.Guid? governmentId, System.Guid? areaId)
        {
            // Restricts the calculation to one area or one government, with an empty array when
            // none is given; GiaForm comes from the first exam found, so examIds must match at
            // least one exam or First throws.
            var parameters = new ExamCalculationParameters()
            {
                AreaIds = areaId.HasValue ? new[] { (System.Guid)areaId } : new System.Guid[0],
                ExamGlobalIds = examIds,
                GovernmentIds = governmentId.HasValue ? new[] { (System.Guid)governmentId } : new System.Guid[0],
                GiaForm = DatExams.FindAll(examIds).First().GetGiaFrom()
            };

            var calculation = new PPEAppointmentExamCalculation(parameters);

            return calculation.Calculate();
        }

        /// <summary>
        /// Resolved from the container again on every access.
        /// </summary>
        private static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();

        public static List<DetailAppointmentItem> GetItems(ReportDataType reportKind, int[] examIds, System.Guid? governmentId, System.Guid? areaId)
        {
            var subjects = GetSubjects(examIds);

            var items = new List<DetailAppointmentItem>();

            // Training reports group by area; every other report kind groups by government.
            if (reportKind == ReportDataType.Training)
            {
                items = GetAreas(areaId);
            }
            else
            {
                items = GetGovernments(governmentId);
            }

            // Maps every exam, not only the selected ones, to its subject code; a total whose
            // ExamId is missing here makes the lookup below throw.
            var subjectsDictionary = DatExams.FindAll().ToDictionary(x => x.ExamGlobalID, x => x.SubjectCode.SubjectCode);

            foreach (var item in items)
            {
                var totals = new List<ExamCalculationTotals>();

                if (reportKind == ReportDataType.Training)
                {
                    // One calculation runs per group, with only that area's id set and the
                    // government left null.
                    totals = GetAppointment(examIds, null, item.GroupId)
                        .Where(x => x.Type == ExamCalculationTotalsType.Result || x.Type == ExamCalculationTotalsType.ResultVerbal)
                        .ToList();
                }
                else
                {
                    totals = GetAppointment(examIds, item.GroupId, null)
                        .Where(x => x.Type == ExamCalculationTotalsType.Result || x.Type == ExamCalculationTotalsType.ResultVerbal)
                        .ToList();
                }

                // Example: totals for exams 5 and 7 that both map to subject code 2, with values
                // 10 and 4, end up in one list under key 2.
                var totalsDictionary = new Dictionary<int, List<ExamCalculationTotals>>();

                foreach (var total in totals)
                {
                    var examCode = subjectsDictionary[total.ExamId];
                    // Totals that map to the same subject code are collected together.
                    if (!totalsDictionary.ContainsKey(examCode))
                    {
                        totalsDictionary.Add(examCode, new List<ExamCalculationTotals>());
                    }

                    totalsDictionary[examCode].Add(total);
                }

                List<string> listSubjects = new List<string>();

                // Example: subjects with codes 1 and 2, and totals only under code 2 summing to
                // 14, give "0^14"; a subject with no totals still gets "0", so each position stays
                // aligned.
                foreach (var subject in subjects)
                {
                    if (totalsDictionary.ContainsKey(subject.SubjectCode))
                    {
                        listSubjects.Add(totalsDictionary[subject.SubjectCode].Sum(x => x.Value).ToString());
                    }
                    else
                    {
                        listSubjects.Add("0");
                    }
                }

                // The joined sums are stored on the group row itself, so the returned items carry
                // the per-subject values.
                item.PossibleWantPlaces = string.Join("^", listSubjects.ToArray());
            }

            return items;
        }
    }
}
