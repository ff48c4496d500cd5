/*
 * Expert source that ignores paging and sort: it fetches every non-deleted expert whose Id appears
 * in Prepare.
 */
using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using RBD.Client.Domain;
using Castle.ActiveRecord;

namespace RBD.Client.Forms.Controls.MVP.ExpertExecutor
{
    public class ExpertSingle : ExpertFactory
    {
        public ExpertSingle(int? region, Guid? government, Guid? area)
            : base(region, government, area)
        { }

        protected override IEnumerable<RbdExperts> Get(int pageSize, int currentPage, int recordOnPage)
        {
            var src = ActiveRecordBase<RbdExperts>.FindAll(Restrictions.In("Id", Prepare) & Restrictions.Eq("IsDeleted", false));
            // The base Get copies this count into pager.Count, so the pager shows exactly the
            // fetched number.
            RecordCount = src.Length;
            return src;
        }
    }
}
