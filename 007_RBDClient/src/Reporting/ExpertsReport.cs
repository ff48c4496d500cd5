/*
 * Builds the region's expert list for a report, with each expert's subjects, third-check subjects
 * and voice-form subjects, then optionally narrows it by subject codes. GetItems runs two SQL
 * queries, both bound to the region code from the container-resolved key. One query loads
 * non-deleted experts with their school and government, the other loads every expert-subject row
 * in the region. The two are joined in memory per expert, and then the spec, third-check and
 * no-subject filters run in a fixed order in which later checks override earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using NHibernate.Transform;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
    public class ExpertsReport
    {
        /// <summary>
        /// Resolved from the container on every access, so GetItems resolves it once per query.
        /// </summary>
        private static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        /// <summary>
        /// specs holds subject codes to match, hasNullSpec also keeps experts with no subjects,
        /// allSpecs asks for an exact subject set, and thirdCheck matches against third-check
        /// subjects instead; moyo and area add optional SQL filters.
        /// </summary>
        public static List<ExpertItem> GetItems(List<int> specs, bool hasNullSpec, bool allSpecs, Guid? moyo, Guid? area, bool thirdCheck)
        {
            // The moyo and area clauses are spliced in only when a value is present, which keeps
            // them in step with the SetParameter calls below. Because the school join is a left
            // join, an expert without a school has a null S.AreaFK and is dropped whenever area is
            // given.
            var query = new SimpleQuery<ExpertItem>(typeof(RbdExperts), QueryLanguage.Sql, string.Format(@"
             select 
                E.SchoolID as SchoolId,
                S.SchoolCode as  SchoolCode,
                S.ShortName,

                E.ExpertID as ExpertId,
                E.ExpertCode as Code,
                E.Surname,
                E.Name,
                E.SecondName,
                E.DocumentSeries as DocSeries,
                E.DocumentNumber as DocName,
                E.NotSchoolJob,
                E.Positions as JobPosition,
                g.GovernmentCode as MsuCode,
                g.GovernmentID as MsuId
            from 
                rbd_Experts E
                left join rbd_Schools S on S.SchoolID = E.SchoolID and S.REGION = E.REGION
                left join rbd_Governments g on g.GovernmentID = s.GovernmentID
            where 
                E.IsDeleted = 0 and E.REGION = :region {0} {1}
            ",
moyo.HasValue ? " and E.GovernmentID = :moyo " : string.Empty,
area.HasValue ? " and S.AreaFK = :area" : string.Empty
));
            if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
            if (area.HasValue) query.SetParameter("area", area.Value);
            query.SetParameter("region", Key.RegionCode);

            // AliasToBean fills ExpertItem properties by column alias, so each alias in the SQL
            // must match a property name.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ExpertItem)));
            var items = query.Execute();

            // Loads subject rows for all experts in the region at once; the inner join drops rows
            // whose code has no dat_Subjects entry, and ThirdVerifyAcc is read as an int into
            // ThirdCheckInt.
            var querys = new SimpleQuery<ExpertSubjectItem>(typeof(RbdExperts), QueryLanguage.Sql, string.Format(@"
           select 
                ES.ExpertID as ExpertId,
                ES.SubjectCode,
                S.SubjectName,
                cast(ES.ThirdVerifyAcc as int) as ThirdCheckInt,
                ES.CheckForm
            from 
                rbd_ExpertsSubjects ES
                inner join dat_Subjects S on S.SubjectCode = ES.SubjectCode
            where ES.REGION = :region "));
            querys.SetParameter("region", Key.RegionCode);

            querys.SetResultTransformer(Transformers.AliasToBean(typeof(ExpertSubjectItem)));
            var subjects = querys.Execute();

            var filteredExpert = new List<ExpertItem>();
            foreach (var expert in items)
            {
                // Scans every subject row for each expert, so the cost grows with experts times
                // subject rows.
                var subjectbyExpert = subjects.Where(subj => subj.ExpertId == expert.ExpertId).ToList();
                // Experts with no subject rows in the region are dropped here unless the
                // no-subject option is requested, so the later hasNullSpec test can match them.
                if (subjectbyExpert.Any() == false && hasNullSpec == false)
                {
                    continue;
                }

                // The name lists group rows by subject name and order the names by the smallest
                // code in each group, e.g. rows (5,Math),(2,Physics),(7,Math) give [Physics,
                // Math]. The code lists keep one entry per row, and ShortName becomes empty when
                // no school matched. Voice lists take only rows with CheckForm 1 whose code is in
                // VoiceSubjectCodes.
                var expertItem = new ExpertItem
                {
                    MsuId = expert.MsuId,
                    MsuCode = expert.MsuCode,

                    SchoolId = expert.SchoolId,
                    ShortName = expert.ShortName ?? string.Empty,
                    SchoolCode = expert.SchoolCode,
                    ExpertId = expert.ExpertId,

                    Code = expert.Code,
                    JobPosition = expert.JobPosition,
                    Surname = expert.Surname,
                    Name = expert.Name,
                    SecondName = expert.SecondName,

                    DocSeries = expert.DocSeries,
                    DocName = expert.DocName,
                    NotSchoolJob = expert.NotSchoolJob,

                    SubjectList = subjectbyExpert.GroupBy(c => c.SubjectName).
                        Select(c => new { c.Key, SubjectCode = c.Min(x => x.SubjectCode) }).
                        OrderBy(c => c.SubjectCode).Select(c => c.Key).ToList(),

                    SubjectCodesList = subjectbyExpert.Select(c => c.SubjectCode).ToList(),

                    SubjectThirdList =
                        subjects.Where(subj => subj.ThirdCheck).Where(subj1 => subj1.ExpertId == expert.ExpertId).
                            GroupBy(c => c.SubjectName).
                              Select(c => new { c.Key, SubjectCode = c.Min(x => x.SubjectCode) }).
                            OrderBy(c => c.SubjectCode).
                            Select(c => c.Key).ToList(),

                    SubjectThirdCodesList =
                        subjects.Where(subj => subj.ThirdCheck).Where(subj1 => subj1.ExpertId ==
                                                                               expert.ExpertId).Select(
                            c => c.SubjectCode).ToList(),

                    SubjectVoiceList =
                       subjects.Where(subj => subj.CheckForm == 1 && DatSubjectsExtensions.VoiceSubjectCodes.Contains(subj.SubjectCode)).
                          Where(subj1 => subj1.ExpertId == expert.ExpertId).GroupBy(c => c.SubjectName).
                              Select(c => new { c.Key, SubjectCode = c.Min(x => x.SubjectCode) }).
                            OrderBy(c => c.SubjectCode).
                            Select(c => c.Key).ToList(),

                    SubjectVoiceCodesList =
                        subjects.Where(subj => subj.CheckForm == 1 && DatSubjectsExtensions.VoiceSubjectCodes.Contains(subj.SubjectCode)).Where(subj1 => subj1.ExpertId ==
                                                                               expert.ExpertId).Select(
                            c => c.SubjectCode).ToList()

                };
                filteredExpert.Add(expertItem);

            }

            // With no specs, no null-spec option and no third check, every built expert is
            // returned unfiltered.
            if (specs.Count > 0 || hasNullSpec || thirdCheck)
            {
                var specItems = new List<ExpertItem>();
                foreach (var expert in filteredExpert)
                {
                    var flag = false;
                    // allSpecs needs the count of distinct subject names, the spec count and the
                    // overlap to be equal; for specs [1,2], codes [1,2] pass, while codes [1,2,3]
                    // give three names and fail.
                    if (allSpecs)
                    {
                        var specscount = expert.SubjectList.Count;
                        var excount = specs.Count;
                        var intersection =
                            expert.SubjectCodesList.Intersect(specs).Count();
                        if (specscount == excount && excount == intersection)
                        {
                            flag = true;
                        }
                    }
                    else
                    {
                        if (specs.Any())
                        {
                            var intersection =
                                expert.SubjectCodesList.Intersect(specs).Count();
                            if (intersection > 0)
                            {
                                flag = true;
                            }
                        }
                    }

                    // When thirdCheck is set, this replaces the earlier result. With allSpecs,
                    // every spec must be a third-check code: for specs [1,2] and third codes [2],
                    // 1 ≠ 2 gives false. With empty specs, 0 == 0 gives true.
                    if (thirdCheck && allSpecs)
                    {

                        var intersectionThird =
                           expert.SubjectThirdCodesList.Intersect(specs).Count();
                        if (intersectionThird == specs.Count)

                            flag = true;
                        else
                            flag = false;
                    }
                    else
                        if (thirdCheck && specs.Any()) 
                        {
                        var intersection = 
                            expert.SubjectThirdCodesList.Intersect(specs).Count();
                        if (intersection>0)
                        flag = true;
                        else flag = false;
                    }

                    // With only thirdCheck requested and no specs, any expert having at least one
                    // third-check subject is kept.
                    if (thirdCheck && allSpecs == false && specs.Any() == false && expert.SubjectThirdCodesList.Any())
                    {
                        flag = true;
                    }
                    

                    // Checked last, so an expert with no subject rows is kept whenever hasNullSpec
                    // is set, whatever the earlier checks decided.
                    if (hasNullSpec && expert.SubjectCodesList.Any() == false)
                    {
                        flag = true;
                    }


                  

                    if (flag)
                    {
                        specItems.Add(expert);
                    }

                }
                return specItems;
            }
            return filteredExpert;
        }
    }
}
