/*
 * Builds the lookup lists that report screens bind to. Subject lists are read through the
 * ActiveRecord entity DatSubjects and narrowed in memory by exam type, test type, a fixed code set
 * or the voice flag. The worker position list comes from an HQL query. Each item carries a code
 * and a display name of the form "code - name". The GetHeader extensions read one name from such a
 * list by position and give an empty string past its end, so a caller can fill a fixed number of
 * column headers from a shorter list.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Reporting
{
    public static partial class SharedReportData
    {
        /// <summary>
        /// Shorthand for the unfiltered case: Gia.None with no test type keeps every subject.
        /// </summary>
        public static List<SubjectItem> GetSubjects()
        {
            return GetSubjects(Gia.None, null);
        }

        /// <summary>
        /// Loads exactly these ten subject codes, one at a time by key, so the list does not change
        /// with the rest of the table; the result is ordered by code with the same "code - name"
        /// text as GetSubjects.
        /// </summary>
        public static List<SubjectItem> GetSubjectsSELVOTOR()
        {
            var subjects = new HashSet<DatSubjects>();

            var codes = new List<int> { 
                9, 10, 11, 13, 14,
                29, 30, 31, 33, 34
            };
            foreach (var code in codes)
            {
                subjects.Add(DatSubjects.Find(code));
            }

            var query = subjects
                .Select(item => new SubjectItem
                {
                    SubjectCode = item.SubjectCode,
                    SubjectName = item.SubjectCode + " - " + item.SubjectName
                })
                .OrderBy(x => x.SubjectCode)
                .ToList();

            return query;
        }

        /// <summary>
        /// Subjects of the chosen test type when one is given, else of the exam type (all of them for
        /// Gia.None), as BuildGiaExpression lets a test type stand over the exam type; ordered by code,
        /// the code shown in front of the name.
        /// </summary>
        public static List<SubjectItem> GetSubjects(Gia gia, TestTypeCode? testType)
        {
            // Every subject is loaded and the test type and exam type conditions then run in C#,
            // not in the database.
            var items = DatSubjects.FindAll().AsEnumerable();

            if (testType.HasValue)
            {
                // A given test type takes precedence, and gia is then ignored.
                items = items.Where(c => c.TestTypeCode == (int)testType.Value);
            }
            else if (gia != Gia.None)
            {
                // Keeps the subjects whose test type code is one of the codes mapped from the exam
                // type.
                items = items.Where(c => gia.ToTestTypeCodes().Contains(c.TestTypeCode));
            }

            return items
                .Select(item => new SubjectItem
                {
                    SubjectCode = item.SubjectCode,
                    SubjectName = item.SubjectCode + " - " + item.SubjectName
                })
                .OrderBy(x => x.SubjectCode)
                .ToList();
        }

        /// <summary>
        /// Filters by exam type like GetSubjects, but voice subjects are dropped first and the
        /// result is not sorted by code; it keeps the order in which the entities came back.
        /// </summary>
        public static List<SubjectItem> GetSubjectsWithoutVoice(Gia gia)
        {
            var items = DatSubjects.FindAll().Where(c => !c.IsVoice).AsEnumerable();
            
            if (gia != Gia.None)
            {
                items = items.Where(c=>gia.ToTestTypeCodes().Contains(c.TestTypeCode));
            }

            return items
                .Select(item => new SubjectItem
                {
                    SubjectCode = item.SubjectCode,
                    SubjectName = item.SubjectCode + " - " + item.SubjectName
                }).ToList();
        }

        /// <summary>
        /// Returns the subjects of one test type only, unsorted, with the same "code - name"
        /// display text.
        /// </summary>
        public static List<SubjectItem> GetOpusSubjects(TestTypeCode testType)
        {
            var items = DatSubjects.FindAll().Where(c => c.TestTypeCode == (int)testType).AsEnumerable();

            return items
                .Select(item => new SubjectItem
                {
                    SubjectCode = item.SubjectCode,
                    SubjectName = item.SubjectCode + " - " + item.SubjectName
                }).ToList();
        }
        /// <summary>
        /// The display name is built in the query, so code 7 with name "X" becomes "7 - X"; rows
        /// come back ordered by code.
        /// </summary>
        public static PositionItem[] GetPositions()
        {
            var query = new SimpleQuery<PositionItem>(typeof(RbdcSWorkerPositions), QueryLanguage.Hql,
                String.Format(@"
                select 
	                WP.SWorkerPositionCode as PositionCode,
                    cast(WP.SWorkerPositionCode as string) || ' - ' || WP.SWorkerPositionName as PositionName
                from 
                    RbdcSWorkerPositions WP
                order by 
                    WP.SWorkerPositionCode
                "));
            // AliasToBean maps each selected alias onto the PositionItem property of the same
            // name, so the aliases PositionCode and PositionName must stay in step with that
            // class.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(PositionItem)));
            return query.Execute() as PositionItem[];
        }

        /// <summary>
        /// Returns the name at index, or an empty string when the list is too short: with three
        /// items, index 2 gives the third name and index 3 gives "".
        /// </summary>
        public static string GetHeader(this List<SubjectItem> items, int index)
        {
            return items.Count >= index + 1 ? items[index].SubjectName : String.Empty;
        }

        public static string GetHeader(this List<PositionItem> items, int index)
        {
            return items.Count >= index + 1 ? items[index].PositionName : String.Empty;
        }
    }
}
