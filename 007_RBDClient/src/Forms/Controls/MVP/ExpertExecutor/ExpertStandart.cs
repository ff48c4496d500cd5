/*
 * Builds an SQL query for ids of non-deleted experts in one region, adds optional government,
 * area, subject and school conditions, and orders it by the current sort expression. It then loads
 * the requested page of experts in that order. The id query runs on every page request to give the
 * total RecordCount, while Load fetches entities only for the ids of the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP.ExpertExecutor
{
    /// <summary>
    /// Эксперты региона постранично, в порядке столбца таблицы (ExpertFactory.SortString): МСУ и
    /// АТЕ — по ОО места работы (Guid.Empty — эксперты без ОО, как в дереве экспертов), предмет —
    /// по предметам эксперта, ОО места работы — в Yo.
    /// </summary>
    public class ExpertStandart : ExpertFactory
    {
        /// <summary>
        /// Placeholders {0} to {3} receive optional filter clauses and {4} the sort expression. The
        /// left join keeps experts without a school when no school-based condition is applied.
        /// </summary>
        private const string IdsQuery = @"
            select e.ExpertID
            from rbd_Experts e
                left join rbd_Schools school on school.SchoolID = e.SchoolID
            where e.IsDeleted = 0 and e.REGION = :region {0} {1} {2} {3}
            order by {4}";

        public ExpertStandart(int? region, Guid? government, Guid? area)
            : base(region, government, area)
        { }

        protected override IEnumerable<RbdExperts> Get(int pageSize, int currentPage, int recordOnPage)
        {
            var sql = string.Format(IdsQuery,
                Filter(Government, " and school.GovernmentID = :government"),
                Filter(Area, " and school.AreaFK = :area"),
                Subject.HasValue ? " and exists (select 1 from rbd_ExpertsSubjects es where es.ExpertID = e.ExpertID and es.SubjectCode = :subject)" : string.Empty,
                Yo.HasValue ? " and e.SchoolID = :school" : string.Empty,
                SortObject.SortFirst);
            var query = new SimpleQuery<Guid>(typeof(RbdExperts), QueryLanguage.Sql, sql);
            // When no region is given, the region code from ServicesPresenter.Key is used.
            query.SetParameter("region", Region ?? ServicesPresenter.Key.RegionCode);
            // A parameter is bound only when its clause was emitted; Guid.Empty produces the
            // is-null clause, which has no parameter.
            if (Government.HasValue && Government != Guid.Empty) query.SetParameter("government", Government.Value);
            if (Area.HasValue && Area != Guid.Empty) query.SetParameter("area", Area.Value);
            if (Subject.HasValue) query.SetParameter("subject", Subject.Value);
            if (Yo.HasValue) query.SetParameter("school", Yo.Value);
            var ids = query.Execute();
            RecordCount = ids.Length;
            if (RecordCount == 0) RaiseEventEmptyResult();
            return Load(ids.Skip(pageSize * currentPage).Take(recordOnPage).ToArray());
        }

        /// <summary>
        /// Условие по МСУ или АТЕ: нет значения — без условия, Guid.Empty — эксперты без ОО.
        /// </summary>
        private static string Filter(Guid? value, string condition)
        {
            if (!value.HasValue) return string.Empty;
            // For example, government Guid.Empty and area null add only " and e.SchoolID is null"
            // to the query.
            return value == Guid.Empty ? " and e.SchoolID is null" : condition;
        }

        /// <summary>
        /// Эксперты в порядке переданных идентификаторов.
        /// </summary>
        internal static IEnumerable<RbdExperts> Load(Guid[] ids)
        {
            // An empty id list returns at once, without querying.
            if (ids.Length == 0) return new RbdExperts[0];
            // FindAll does not keep the order of ids, so entities are keyed by id and read back in
            // id order; ids with no entity are dropped.
            var experts = ActiveRecordBase<RbdExperts>.FindAll(Restrictions.In("Id", ids)).ToDictionary(x => x.Id);
            return ids.Where(experts.ContainsKey).Select(id => experts[id]).ToList();
        }
    }
}
