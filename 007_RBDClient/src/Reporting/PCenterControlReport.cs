/*
 * Lists PCenters whose fields fail validation, optionally for one region. GetData supplies the
 * records the base report checks, and GetItems joins the resulting error items to PCenter rows by
 * Id, keeping only rows that have errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
    public class PCenterControlReport : VerifyCustomReport<RbdPCenters>
    {
        public PCenterControlReport(Int32? selectedRegion)
        {
            //Для инициализации объекта
            region = selectedRegion;
        }

        public List<PCenterControlItem> GetItems()
        {
            // These are the same queries as GetData. A region value goes to FindAll, and otherwise
            // FindAllWithoutDeleted loads the list.
            var pcenters = region.HasValue
                ? RbdPCenters.FindAll(region.Value).ToSerialize()
                : RbdPCenters.FindAllWithoutDeleted().ToSerialize();

            // Only items with a matching PCenter Id and at least one field error reach the result.
            var items = GetErrorItems().Join(pcenters,
                    error => error.Id,
                    government => government.Id,
                    (error, government) => new PCenterControlItem
                        {
                            PCenterErrors = error.FieldErrors,
                            PCenterName = government.PCenterName,
                            PCenterCode = government.PCenterCode.ToString()
                        }).Where(x => x.PCenterErrors.Length > 0).ToList();

            return items;
        }

        protected override RbdPCenters[] GetData()
        {
            return region.HasValue
                ? RbdPCenters.FindAll(region.Value).ToSerialize()
                : RbdPCenters.FindAllWithoutDeleted().ToSerialize();
        }
    }
}
