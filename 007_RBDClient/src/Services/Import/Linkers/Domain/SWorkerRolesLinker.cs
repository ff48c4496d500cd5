/*
 * Links imported SWorkerRole records. The constructor loads source.SWorkerRoles, Corrections
 * requires a name, and AfterLink saves the linked Items. FillExists passes the roles already found
 * in RbdcSWorkerRoles to InsertExistentsInSource.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    #region SWorkerRolesLinker
    public class SWorkerRolesLinker : LinkerBase<ImportEntity<SWorkerRoleDto>,SWorkerRoleDto,int>
    {
        public SWorkerRolesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.SWorkerRoles);
        }
        protected override void Corrections(ImportEntity<SWorkerRoleDto> entity)
        {
            base.Corrections(entity);
            // ------------ Заполнение обязательных полей ---
            CheckMandatoryField(ref entity, entity.Item.SWorkerRoleName, "Наименование");
        }
        protected override void AfterLink(HashSet<ImportEntity<SWorkerRoleDto>> items, bool replace)
        {
            // WizardSettings.AllowImportDictionaries decides where the result goes: true writes to
            // the import source, false to DataSourceManager.DataSource.
            if (WizardSettings.AllowImportDictionaries) Source.SWorkerRoles = Items.ToList();
            else DataSourceManager.DataSource.SWorkerRoles = Items.ToList();
        }
        public override void FillExists()
        {
            // Existing roles go through a HashSet first, so equal DTOs are inserted only once.
            var uniqItems = new HashSet<SWorkerRoleDto>();
            uniqItems.UnionWith(RbdcSWorkerRoles.FindAll().ToDto());
            InsertExistentsInSource(uniqItems, false, false);
        }
    }
    #endregion

}
