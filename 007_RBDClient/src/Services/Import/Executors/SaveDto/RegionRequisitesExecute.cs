/*
 * Loads region requisite import records into the working database. Execute keeps only records that
 * are ready to import and not already equal to the database. It deletes the ones marked deleted
 * (not through a parent) with one SQL statement via Delete, then creates or updates the rest.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;

#endregion

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Класс с реализацияей метода загрузки реквизитов для сведений по регионам в рабочую базу данных
    /// </summary>
    internal class RegionRequisitesExecute : DtoExecute<ImportEntity<RegionRequisitesDto>, RbdRegionRequisites>
    {
        protected override void Execute(IEnumerable<ImportEntity<RegionRequisitesDto>> items)
        {
            // Reassigning items means both the delete and the save steps see only this filtered
            // set.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented);

            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.Item.DtoID));

            foreach (var dtoItem in items.Where(x => !x.IsDeleted))
            {
                var item = GetItem(dtoItem.Item);
                // New records get a fresh Guid, and existing ones keep their DtoId.
                item.Id = dtoItem.IsNew ? Guid.NewGuid() : dtoItem.DtoId;
                item.RequisiteDetail = dtoItem.Item.RequisiteDetail;
                item.RequisiteType = dtoItem.Item.RequisiteType;
                SaveItem(dtoItem.Item, item);
            }

            // Progress advances by one step for the whole batch, not per record.
            MessageManager.DoProgressStep();
        }

        protected void Delete(IEnumerable<Guid> ids)
        {
            // With no ids, it returns early and sends no DELETE.
            if (!ids.Any()) return;

            // Удаление выполняется перечетом идентификаторов
            string sql = "DELETE FROM rbd_RegionRequisites WHERE RegionRequisiteID IN (:ids)";
            ActiveRecordExtensions.UpdateHugeData<RegionRequisitesDto, RbdRegionRequisites, Guid>(ids, sql);
        }
    }
}
