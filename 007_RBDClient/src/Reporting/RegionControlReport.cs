/*
 * Reports validation errors for current-region records, optionally filtered to one region. GetData
 * supplies the records the base report checks, and GetItems wraps each resulting error item.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
    public class RegionControlReport : VerifyCustomReport<RbdCurrentRegion>
    {
        public RegionControlReport(Int32? selectedRegion)
        {
            //Для инициализации объекта
            region = selectedRegion;
        }

        public List<RegionControlItem> GetItems()
        {
            // There is no join here, so the items carry only the error list, not a region name or
            // code.
            var items = new List<RegionControlItem>();
            foreach (var error in GetErrorItems())
            {
                var item = new RegionControlItem();
                item.Errors = error.FieldErrorList;

                // Items for which HasErrors is false are skipped, so a record without errors adds
                // nothing.
                if (item.HasErrors)
                {
                    items.Add(item);
                }
            }

            return items;
        }

        protected override RbdCurrentRegion[] GetData()
        {
            return region.HasValue
                ? RbdCurrentRegion.FindAll(Restrictions.Eq("Region", region.Value)).ToSerialize()
                : RbdCurrentRegion.FindAll().ToSerialize();
        }
    }
}
