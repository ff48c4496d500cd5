/*
 * Pages through worker cards. An SQL query fetches only the ids of undeleted workers in the
 * region, filtered and sorted. The full id count becomes RecordCount, and only the requested slice
 * is turned into cards by Load, which keeps the id order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP.WorkerExecutor
{
    /// <summary>
    /// Работники ППЭ региона (МСУ, если задано; ОО места работы, если задано в Yo) постранично, в
    /// порядке столбца таблицы (WorkerFactory.SortString).
    /// </summary>
    public class WorkerStandart : WorkerFactory
    {
        /// <summary>
        /// Placeholders {0} and {1} take the optional government and school filters, and {2} takes
        /// the ORDER BY column; the left join keeps workers without a government while making
        /// g.GovernmentCode available for sorting.
        /// </summary>
        private const string IdsQuery = @"
            select w.StationWorkerID
            from rbd_StationWorkers w
                left join rbd_Governments g on g.GovernmentID = w.GovernmentID
            where w.DeleteType = 0 and w.REGION = :region {0} {1}
            order by {2}";

        public WorkerStandart(int? region, Guid? government)
            : base(region, government)
        { }

        protected override IEnumerable<PPEWorkerCardEntity> Get(int pageSize, int currentPage, int recordOnPage)
        {
            // Replace rewrites every occurrence of GovernmentCode in the sort string to the joined
            // table's column.
            var sql = string.Format(IdsQuery,
                Government.HasValue ? " and w.GovernmentID = :government" : string.Empty,
                Yo.HasValue ? " and w.SchoolID = :school" : string.Empty,
                SortObject.SortFirst.Replace("GovernmentCode", "g.GovernmentCode"));
            var query = new SimpleQuery<Guid>(typeof(RbdStationWorkers), QueryLanguage.Sql, sql);
            // A null Region falls back to the region code of the current key.
            query.SetParameter("region", Region ?? ServicesPresenter.Key.RegionCode);
            if (Government.HasValue) query.SetParameter("government", Government.Value);
            if (Yo.HasValue) query.SetParameter("school", Yo.Value);
            var ids = query.Execute();
            RecordCount = ids.Length;
            if (RecordCount == 0) RaiseEventEmptyResult();
            // The page index is zero-based: with pageSize 50, currentPage 2 and recordOnPage 50,
            // ids 100 through 149 are loaded.
            return Load(ids.Skip(pageSize * currentPage).Take(recordOnPage).ToArray());
        }

        /// <summary>
        /// Карточки работников в порядке переданных идентификаторов.
        /// </summary>
        internal static IEnumerable<PPEWorkerCardEntity> Load(Guid[] ids)
        {
            // An empty id list returns at once, so no IN query with zero values is built.
            if (ids.Length == 0) return new PPEWorkerCardEntity[0];
            var workers = ActiveRecordBase<RbdStationWorkers>.FindAll(Restrictions.In("Id", ids))
                .ToDictionary(x => x.Id);
            // FindAll does not preserve order, so the dictionary restores the SQL order; ids with
            // no loaded worker are dropped.
            return ids.Where(workers.ContainsKey)
                .Select(id => PPEWorkerCardEntity.Create(workers[id]))
                .ToList();
        }
    }
}
