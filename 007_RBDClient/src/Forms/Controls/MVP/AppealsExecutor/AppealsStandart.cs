/*
 * Loads one page of appeal rows for the appeals grid, optionally limited to a government and to a
 * school, and records the total row count for the pager. Get fills the inherited queryAppealMain
 * and queryAppealCount templates with the same filter clauses, runs the page query as raw SQL
 * mapped onto ParticipantAppealMain, then runs the count query.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.MVP.AppealsExecutor
{
    public class AppealsStandart : AppealsFactory
    {
        public AppealsStandart(Guid? Government, Guid? yo)
            : base(Government, yo)
        {
        }

        protected override IEnumerable<ParticipantAppealMain> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // Arguments 0 and 1 add a filter only when its id is set; argument 2 is pageSize * (1
            // + currentPage), e.g. 60 for pageSize 20 and currentPage 2, and 3 is recordOnPage.
            string query = string.Format(queryAppealMain
                            , Government == null ? "" : " and g.GovernmentID=:GovernmentID"
                            , Yo == null ? "" : " and school.SchoolID=:SchoolID"
                            , pageSize * (1 + currentPage)
                            , recordOnPage
                            , SortObject.SortFirst
                            , SortObject.SortSecond
                            );

            var q = new SimpleQuery<ParticipantAppealMain>(typeof(AcAppeals), QueryLanguage.Sql, query);
            // Each parameter is bound only when its clause was put into the text, so the SQL and
            // the bound names stay in step.
            if (Government != null)
                q.SetParameter("GovernmentID", Government.Value);
            if (Yo != null)
                q.SetParameter("SchoolID", Yo.Value);
            q.SetResultTransformer(Transformers.AliasToBean<ParticipantAppealMain>());
            var result = q.Execute();

            string queryRecordCount = string.Format(queryAppealCount
                            , Government == null ? "" : " and g.GovernmentID=:GovernmentID"
                            , Yo == null ? "" : " and school.SchoolID=:SchoolID"
                            );

            var q2 = new ScalarQuery<int>(typeof(AcAppeals), QueryLanguage.Sql, queryRecordCount);
            if (Government != null)
                q2.SetParameter("GovernmentID", Government.Value);
            if (Yo != null)
                q2.SetParameter("SchoolID", Yo.Value);
            RecordCount = q2.Execute();

            return result;
        }
    }
}
