/*
 * Supplies worker cards for exactly the ids in Prepare, ignoring the paging arguments, so the
 * whole set arrives as one page.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.MVP.WorkerExecutor
{
    /// <summary>
    /// Как ExpertSingle: только работники из Prepare, одной страницей.
    /// </summary>
    public class WorkerSingle : WorkerFactory
    {
        public WorkerSingle(int? region, Guid? government)
            : base(region, government)
        { }

        protected override IEnumerable<PPEWorkerCardEntity> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // A null Prepare becomes an empty array, so Load returns nothing and RecordCount is 0,
            // with no empty-result event raised.
            var src = WorkerStandart.Load(Prepare ?? new Guid[0]);
            RecordCount = new List<PPEWorkerCardEntity>(src).Count;
            return src;
        }
    }
}
