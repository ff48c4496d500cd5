/*
 * Base for factories that page PPEWorkerCardEntity records. It keeps an optional region and
 * government passed in by subclasses and turns the pager's sort column into SQL sort fields.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.MVP.WorkerExecutor
{
    public abstract class WorkerFactory : AbstractFactory<PPEWorkerCardEntity>
    {
        protected WorkerFactory(int? region, Guid? government)
        {
            this.Region = region;
            this.Government = government;
        }
        /// <summary>
        /// Each known grid column maps to one or two fields, sorted in the pager's direction, while
        /// any other column adds none. Surname, name and second name are always appended at the
        /// end, so an unknown column sorts by full name alone.
        /// </summary>
        protected override SqlSortObject SortString(PagerController pager)
        {
            SqlSortObject sort = new SqlSortObject(pager.SortOrder);
            switch(pager.ColumnName)
            {
                case "FGovernmentCode":
                    sort.AddFieldName("GovernmentCode");
                    break;
                case "FStationWorkerCode":
                    sort.AddFieldName("w.StationWorkerCode");
                    break;
                case "FPassportSeriaNumber":
                    sort.AddFieldName("w.DocumentSeries");
                    sort.AddFieldName("w.DocumentNumber");
                    break;
                default:
                    break;
            }
            sort.AddFieldName("w.Surname", "w.Name", "w.SecondName");
            return sort;
        } 
    }
}
