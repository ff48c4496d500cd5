/*
 * Pages the experts returned by a search query. The first column of each result gives an expert
 * id, ids are kept once each in query order, and ExpertStandart.Load fetches the requested page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls;

namespace RBD.Client.Forms.Controls.MVP.ExpertExecutor
{
    /// <summary>
    /// Эксперты, найденные запросом диалога поиска или поиска дублей (первый столбец строки —
    /// ExpertID), постранично в порядке, который дал запрос.
    /// </summary>
    public class ExpertFilter : ExpertFactory, ISearchRequest
    {
        public ExpertFilter(int? region, Guid? government, Guid? area)
            : base(region, government, area)
        { }

        public SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>> Query { get; set; }

        protected override IEnumerable<RbdExperts> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // Without a query the result is empty. The query is executed again on every page
            // request, which also refreshes RecordCount.
            var ids = Query == null
                ? new Guid[0]
                : Query.Execute().Select(x => x.X1).Distinct().ToArray();
            RecordCount = ids.Length;
            if (RecordCount == 0) RaiseEventEmptyResult();
            // With pageSize 20 and currentPage 2, ids from index 40 on are taken, at most
            // recordOnPage of them.
            return ExpertStandart.Load(ids.Skip(pageSize * currentPage).Take(recordOnPage).ToArray());
        }
    }
}
