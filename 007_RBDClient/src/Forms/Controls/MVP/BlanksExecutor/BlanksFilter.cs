/*
 * Shows the blank sets found by a search query. Get runs the Query set from outside, keeps the
 * distinct set ids from its first column and counts them. It then reads those sets through
 * queryBlanksFilter from the base, bound to the cid list and ordered by the grid. The page is cut
 * in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP.BlanksExecutor
{
    /// <summary>
    /// Комплекты бланков, найденные запросом диалога поиска бланков (первый столбец —
    /// ComplectID), постранично в порядке столбца таблицы.
    /// </summary>
    public class BlanksFilter : BlanksFactory, ISearchRequest
    {
        public BlanksFilter(Guid? government, Guid? yo, TestTypeCode testTypeCode)
            : base(government, yo, testTypeCode)
        {
        }

        public SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>> Query { get; set; }

        protected override IEnumerable<ParticipantBlankComplect> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // A null Query counts as no result; each set is counted once even if the search
            // returns it repeatedly.
            var ids = Query == null ? new Guid[0] : Query.Execute().Select(x => x.X1).Distinct().ToArray();
            RecordCount = ids.Length;
            if (RecordCount == 0)
            {
                // With no ids, the event is raised and no blank query runs.
                RaiseEventEmptyResult();
                return new ParticipantBlankComplect[0];
            }
            // Only the grid's primary sort is formatted in; the cid list chooses the rows.
            var q = new SimpleQuery<ParticipantBlankComplect>(typeof(ResComplects), QueryLanguage.Sql,
                string.Format(queryBlanksFilter, SortObject.SortFirst));
            q.SetParameterList("cid", ids);
            // Aliases of the query map onto ParticipantBlankComplect properties.
            q.SetResultTransformer(Transformers.AliasToBean<ParticipantBlankComplect>());
            // Every found set comes back from SQL; for example, pageSize 30 and currentPage 1 skip
            // 30 and take rows 31 to 60.
            return q.Execute().Skip(pageSize * currentPage).Take(recordOnPage).ToList();
        }
    }
}
