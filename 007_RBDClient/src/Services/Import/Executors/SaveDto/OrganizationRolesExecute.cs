/*
 * Writes organization role import entities to RbdOrganizationRoles. Entities that are
 * ReadyToImport and not DbEqualented are split two ways: deleted ones go to MarkIsDeleted, and the
 * rest are loaded or created by OrgRoleID, copied and saved. One progress step is reported after
 * the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    internal class OrganizationRolesExecute : DtoDictionaryExecute<ImportEntity<OrganizationRolesDto>, RbdOrganizationRoles>
    {
        protected override void Execute(IEnumerable<ImportEntity<OrganizationRolesDto>> items)
        {
            // items stays a lazy query, so each later Where and the foreach re-run this filter.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented);
            // Entities flagged IsDeletedByParent are left out here, and the loop below also skips
            // them, so nothing happens to them.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.Item.OrgRoleID));

            foreach (var item in items.Where(x => !x.IsDeleted))
            {
                var entity = GetItem(item.Item.OrgRoleID);

                entity.Id = item.Item.OrgRoleID;
                entity.OrgRoleCode = item.Item.OrgRoleCode;
                entity.OrgRoleName = item.Item.OrgRoleName;

                SaveItem(item.IsNew, entity);
                
                // Writes the entity's id back to the import entity as both DtoId and IdInDb.
                item.DtoId = item.IdInDb = entity.Id;
            }

            MessageManager.DoProgressStep();
        }

        protected void Delete(IEnumerable<Guid> ids)
        {
            MarkIsDeleted(ids);
        }
    }
}
