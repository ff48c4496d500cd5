/*
 * Imports the worker-role dictionary: filtered items are copied onto entities fetched by role id,
 * the linked worker position is loaded by key, each row is saved with its IsNew flag, and one
 * progress step follows.
 */
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class SWorkerRolesExecute : DtoDictionaryExecute<ImportEntity<SWorkerRoleDto>, RbdcSWorkerRoles>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<SWorkerRoleDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var item in items)
            {
                var rowItem = GetItem(item.Item.SWorkerRoleID);

                rowItem.Id = item.Item.SWorkerRoleID;
                rowItem.Code = item.Item.SWorkerRoleCode;
                rowItem.Name = item.Item.SWorkerRoleName;
                // Unlike the plain fields, the position is an entity reference loaded through
                // ActiveRecord.
                rowItem.SWorkerPosition = ActiveRecordBase<RbdcSWorkerPositions>.Find(item.Item.SWorkerPosition);
                rowItem.SortBy = item.Item.SortBy;

                SaveItem(item.IsNew, rowItem);
            }

            // One step per batch, not per item.
            MessageManager.DoProgressStep();
        }
    }
}
