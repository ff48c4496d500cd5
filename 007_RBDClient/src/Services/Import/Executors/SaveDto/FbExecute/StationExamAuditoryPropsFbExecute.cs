/*
 * Saves exam auditory property imports one item at a time through ActiveRecord. It first sends
 * soft-deleted items that were not deleted by their parent to Delete. It then gets a record for
 * each live item, links it to its parent auditory and copies its property fields before SaveItem
 * stores it.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class StationExamAuditoryPropsFbExecute:StationExamAuditoryPropsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<StationExamAuditoryPropsDto>> items)
        {
            // Items removed along with their parent are left out of this call.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));


            foreach (var obj in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                CurrentProccess++;
                var r = GetItem(obj.Item);

                // The parent auditory must already be stored, or this lookup fails before anything
                // is saved.
                var idSer = ActiveRecordBase<RbdStationExamAuditory>.Find(obj.Item.StationExamAuditoryID).Id;

                r.StationExamAuditoryId = idSer;
                r.PropertyType = obj.Item.PropertyType;
                r.PropertyValue = obj.Item.PropertyValue;
                r.PropertyDate = obj.Item.PropertyDate;

                SaveItem(obj.Item, r);
            }
        }
    }
}
