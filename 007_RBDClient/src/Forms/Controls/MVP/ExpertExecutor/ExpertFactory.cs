/*
 * Base factory for expert lists. It stores the region, government and area filters given at
 * construction, adds a Subject filter, and builds the pager's sort order.
 */
using System;
using NHibernate.Criterion;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.MVP.ExpertExecutor
{
    public abstract class ExpertFactory : AbstractFactory<RbdExperts>
    {
        protected ExpertFactory(int? region, Guid? government, Guid? area)
        {
            Region = region;
            Government = government;
            Area = area;
        }

        public int? Subject { get; set; }

        protected override SqlSortObject SortString(PagerController pager)
        {
            var sortObj = new SqlSortObject(pager.SortOrder);
            // The clicked column's fields go first. Surname, name and second name always follow as
            // tie-breakers, so ParticipantCodeColumn sorts by e.ExpertCode, e.Surname, e.Name,
            // e.SecondName, and an unmatched column sorts by name alone.
            switch (pager.ColumnName)
            {
                case "ParticipantCodeColumn": sortObj.AddFieldName("e.ExpertCode"); break;
                case "DocumentDescColumn": sortObj.AddFieldName("e.DocumentSeries", "e.DocumentNumber"); break;
            }
            sortObj.AddFieldName("e.Surname", "e.Name", "e.SecondName");
            return sortObj;
        }
    }
}
