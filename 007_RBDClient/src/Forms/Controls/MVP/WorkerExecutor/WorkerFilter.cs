/*
 * Pages worker cards by the IDs a search query returns. Each page request reruns the query, counts
 * the distinct IDs, and loads only that page's cards through WorkerStandart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.SearchControls;

namespace RBD.Client.Forms.Controls.MVP.WorkerExecutor
{
    /// <summary>
    /// Как ExpertFilter: работники, найденные запросом диалога поиска или поиска дублей (первый
    /// столбец строки — StationWorkerID), постранично в порядке, который дал запрос.
    /// </summary>
    public class WorkerFilter : WorkerFactory, ISearchRequest
    {
        public WorkerFilter(int? region, Guid? government)
            : base(region, government)
        { }

        public SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>> Query { get; set; }

        protected override IEnumerable<PPEWorkerCardEntity> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // Without a query the list is empty. An ID returned by several rows is counted once.
            var ids = Query == null
                ? new Guid[0]
                : Query.Execute().Select(x => x.X1).Distinct().ToArray();
            RecordCount = ids.Length;
            if (RecordCount == 0) RaiseEventEmptyResult();
            // Example: pageSize 20 and currentPage 2 skip 40 IDs, then load up to recordOnPage
            // cards.
            return WorkerStandart.Load(ids.Skip(pageSize * currentPage).Take(recordOnPage).ToArray());
        }
    }
}
