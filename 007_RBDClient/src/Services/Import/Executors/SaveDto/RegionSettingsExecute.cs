using System;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Экспортер из DTO в БД для настроек РРС
    /// </summary>
    class RegionSettingsExecute : DtoExecute<ImportEntity<TORNETOR.Client.Dto.RegionSettingsDto>, RbdRegionSettings>
    {
        #region methods

        /// <summary>
        /// Сохраняет все параметры РРС (если они менялись)
        /// </summary>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<TORNETOR.Client.Dto.RegionSettingsDto>> items)
        {
            // Если это выгрузка Федерального уровня - то настройки записывать ненужно
            if (!WizardSettings.IsDownImport)
                return;

            // This filter is lazy, so both the Delete call and the loop below re-evaluate it over
            // the same input.
            items = items.Where(x => (x.ReadyToImport && !x.DbEqualented));

            // Entries deleted because their parent was deleted are skipped here, so they are not
            // passed to Delete themselves.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.Item.DtoID));

            foreach (var item in items.Where(x => !x.IsDeleted))
            {
                // По ид DTO находим Id в БД
                var newDomain = GetItem(item.Item);

                // A new entry gets a fresh Guid; an existing one keeps its DTO id as the database
                // key.
                newDomain.Id = item.IsNew ? Guid.NewGuid() : item.DtoId;

                newDomain.SettingName = item.Item.SettingName;
                newDomain.SettingValue = item.Item.Value;

                SaveItem(item.Item, newDomain);
            }

            MessageManager.DoProgressStep();
        }

        protected override void Delete(System.Collections.Generic.IEnumerable<Guid> ids)
        {
            // All ids go to DeleteBulk in one call; an empty sequence is passed through as is.
            DeleteBulk(ids);
        }

        #endregion
    }
}
