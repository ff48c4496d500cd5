/*
 * Lists governments whose fields fail validation, optionally for one region. GetData supplies the
 * records the base report checks, and GetItems matches the resulting error items to government
 * rows by Id, keeping only those with errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Reporting
{
    public class GovernmentControlReport : VerifyCustomReport<RbdGovernments>
    {
        /// <summary>
        /// A null region means every region is reported.
        /// </summary>
        public GovernmentControlReport(Int32? selectedRegion)
        {
            //Для инициализации объекта
            region = selectedRegion;
        }

        public List<GovernmentControlItem> GetItems()
        {
            // With a region, rows whose DeleteType is not None are left out. Without one, all rows
            // load, deleted ones included.
            var governments = region.HasValue
                ? RbdGovernments.FindAll(Restrictions.Eq("Region", region.Value),
                    Restrictions.Eq("DeleteType", DeleteType.None)).ToSerialize()
                : RbdGovernments.FindAll().ToSerialize();

            // This is an inner join: an error item with no loaded government of the same Id is
            // dropped, as is a government with no error item.
            var items = GetErrorItems().Join(governments,
                error => error.Id,
                government => government.Id,
                (error, government) => new GovernmentControlItem
                {
                    GovernmentErrors = error.FieldErrors,
                    GovernmentName = government.GovernmentName,
                    GovernmentCode = government.GovernmentCode.ToString()
                }).Where(x => x.GovernmentErrors.Length > 0).ToList();

            return items;
        }

        protected override RbdGovernments[] GetData()
        {
            // Unlike GetItems, the region branch here has no DeleteType restriction.
            return region.HasValue
                ? RbdGovernments.FindAll(Restrictions.Eq("Region", region.Value)).ToSerialize()
                : RbdGovernments.FindAll().ToSerialize();
        }
    }
}
