/*
 * Shows the appeals found by a search query. Whoever sets Query supplies it; Get runs it, keeps
 * the distinct appeal ids from its first column and counts them. It then reads those appeals
 * through the base page query, and the page is cut in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.Controls.SearchControls;

namespace RBD.Client.Forms.Controls.MVP.AppealsExecutor
{
    /// <summary>
    /// Апелляции, найденные запросом диалога поиска апелляций (первый столбец — AppealID),
    /// постранично в порядке столбца таблицы.
    /// </summary>
    public class AppealsFilter : AppealsFactory, ISearchRequest
    {
        public AppealsFilter(Guid? government, Guid? yo)
            : base(government, yo)
        {
        }

        /// <summary>
        /// Only X1, the appeal id, is used here.
        /// </summary>
        public SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>> Query { get; set; }

        protected override IEnumerable<ParticipantAppealMain> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // A null Query counts as no result; Distinct counts an appeal found more than once
            // only once.
            var ids = Query == null ? new Guid[0] : Query.Execute().Select(x => x.X1).Distinct().ToArray();
            RecordCount = ids.Length;
            if (RecordCount == 0)
            {
                // An empty result raises the event and returns without querying the appeals.
                RaiseEventEmptyResult();
                return new ParticipantAppealMain[0];
            }
            // Every found appeal is read in the grid's order and the page is taken from them.
            var query = string.Format(queryAppealMain, " and a.AppealID in (:ids)", string.Empty,
                ids.Length, ids.Length, SortObject.SortFirst, SortObject.SortSecond);
            // Native SQL with AcAppeals as the mapped type; :ids is bound as a list.
            var q = new SimpleQuery<ParticipantAppealMain>(typeof(AcAppeals), QueryLanguage.Sql, query);
            q.SetParameterList("ids", ids);
            // AliasToBean fills ParticipantAppealMain properties from the column aliases.
            q.SetResultTransformer(Transformers.AliasToBean<ParticipantAppealMain>());
            // Both TOP values equal the id count, so SQL returns every found appeal; with pageSize
            // 50 and currentPage 2, rows 101 to 150 are returned.
            return q.Execute().Skip(pageSize * currentPage).Take(recordOnPage).ToList();
        }
    }
}
