/*
 * Loads one page of participant answer rows for the standard test flow and stores the total row
 * count. The base-class SQL templates QueryAnswerMain and QueryAnswerCount are filled with
 * string.Format using optional government and school clauses, a test-type filter on alias h,
 * paging and sort values, and extra fragments used only when ConfigService.IsDistribGia9 is set.
 * Parameters are bound only for the clauses that were inserted. The page query runs first, then
 * the count query sets RecordCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Private;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP.AnswersExecutor
{
    public class AnswersStandart : AnswersFactory
    {
        public AnswersStandart(Guid? governmentId, Guid? schoolId, TestTypeCode testTypeCode)
            : base(governmentId, schoolId, testTypeCode)
        {
        }

        protected override IEnumerable<ParticipantAnswerMain> Get(int pageSize, int currentPage, int recordOnPage)
        {
            var filter = SqlHelper.GetTestTypeCodeSqlFilter(TestTypeCode, "h");
            // For subjects in voiceStandardSubject the mark adds the paired test's mark; ISNULL
            // falls back to m.PrimaryMark alone when no paired mark was joined, since adding NULL
            // yields NULL.
            var mbmPrimaryMark = ConfigService.IsDistribGia9 ? " CASE WHEN h.SubjectCode IN (:voiceStandardSubject) THEN ISNULL(m.PrimaryMark + mu.PrimaryMark, m.PrimaryMark) \r\n                                        ELSE m.PrimaryMark END AS PrimaryMark, " : " m.PrimaryMark, ";
            // The paired test belongs to the same participant with a subject code 20 higher, so
            // subject 5 pairs with 25; the mark join also matches on region.
            var mbmQuasiJoin =ConfigService.IsDistribGia9 ? " LEFT JOIN res_HumanTests hu ON h.ParticipantFK = hu.ParticipantFK AND h.SubjectCode+20 = (hu.SubjectCode)\r\n                                            LEFT JOIN res_Marks mu ON hu.HumanTestID = mu.HumanTestID and hu.region = mu.region " : " ";
            // Drops rows for voice subjects when the same participant also has a test whose
            // subject code is 20 lower.
            var mbmQuasiWhere = ConfigService.IsDistribGia9 ? " and ( h.SubjectCode NOT IN (:voiceSubjects) \r\n\t\t\t\t\t\t\t\t\t\tOR (h.SubjectCode IN (:voiceSubjects) \r\n\t\t\t\t\t\t\t\t\t\t\tAND NOT EXISTS (SELECT * FROM res_HumanTests t1 WHERE t1.ParticipantFK = h.ParticipantFK AND h.SubjectCode-20 = t1.SubjectCode))) " : "";
            // Argument order must match the template placeholders; with pageSize 50 and
            // currentPage 2 the third argument is 50 * 3 = 150.
            var sqlQuery = string.Format(QueryAnswerMain, Government.HasValue ? " and g.GovernmentID=:GovernmentID":"", Yo.HasValue ? " and school.SchoolID=:SchoolID" : "", pageSize * (1 + currentPage), recordOnPage, SortObject.SortFirst, SortObject.SortSecond,filter,mbmPrimaryMark,mbmQuasiJoin,mbmQuasiWhere);
            var query = new SimpleQuery<ParticipantAnswerMain>(typeof(HumanTests), QueryLanguage.Sql, sqlQuery);
            // Each parameter is set only when its clause was added above, keeping the bound names
            // in step with the SQL text.
            if (Government.HasValue)
            {
                query.SetParameter("GovernmentID", Government.Value);
            }
            if (Yo.HasValue)
            {
                query.SetParameter("SchoolID", Yo.Value);
            }
            if (ConfigService.IsDistribGia9)
            {
                query.SetParameterList("voiceSubjects", DatSubjectsExtensions.VoiceSubjectCodesQuasi);
                query.SetParameterList("voiceStandardSubject", DatSubjectsExtensions.ForeignLangugeStandardSubjects);
            }
            // Column aliases are mapped by name onto ParticipantAnswerMain properties.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantAnswerMain)));
            var result = query.Execute();
            // Uses the same government, school and test-type filters, without paging, sorting or
            // the voice-subject fragments.
            string sqlCount = string.Format(QueryAnswerCount, Government.HasValue ? " and g.GovernmentID=:GovernmentID" : "", Yo.HasValue ? " and school.SchoolID=:SchoolID" : "", filter);
            var queryCount = new ScalarQuery<Int32>(typeof(AcAppeals), QueryLanguage.Sql, sqlCount);
            if (Government.HasValue)
            {
                queryCount.SetParameter("GovernmentID", Government.Value);
            }
            if (Yo.HasValue)
            {
                queryCount.SetParameter("SchoolID", Yo.Value);
            }
            RecordCount = queryCount.Execute();
            return result;
        }

        protected static IConfigService ConfigService
        {
            // Resolved from the container on every access.
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }
    }
}
