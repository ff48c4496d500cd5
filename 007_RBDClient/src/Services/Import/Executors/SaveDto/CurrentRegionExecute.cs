/*
 * Writes imported current-region records into the database. Entries are filtered, and each kept
 * entry has its fields copied onto the entity returned by GetItem. SaveItem then stores that
 * entity along with the entry's new-or-existing flag. One progress step is reported per call,
 * after the loop.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Класс для выгрузки головного ЦОИ в базу данных.
    /// </summary>
    public class CurrentRegionExecute :
        DtoExecute<ImportEntity<CurrentRegionDto>, RbdCurrentRegion>
    {
        
        protected override void  Execute(IEnumerable<ImportEntity<CurrentRegionDto>> items)
        {
            // Only entries that are ready to import and do not already match the database pass.
            // ToArray runs the filter once, so the loop works on a fixed set.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var ditem in items)
            {
                // Existing entries are overwritten only when IsDownImport is set; otherwise only
                // new entries are written.
                if (!ditem.IsNew && !WizardSettings.IsDownImport)
                    continue;
                
                RbdCurrentRegion dbItem = GetItem(ditem.Item);
                dbItem.EGEWWW = ditem.Item.EGEWWW;
                dbItem.Name = ditem.Item.Name;
                dbItem.VALNORENProperty = ditem.Item.VALNORENProperty;
                dbItem.VALNORENName = ditem.Item.VALNORENName;
                dbItem.VALNORENLawAddress = ditem.Item.VALNORENLawAddress;
                dbItem.VALNORENAddress = ditem.Item.VALNORENAddress;
                dbItem.RCOIDPosition = ditem.Item.RCOIDPosition;
                dbItem.RCOIDFio = ditem.Item.RCOIDFio;
                dbItem.VALNORENPhones = ditem.Item.VALNORENPhones;
                dbItem.VALNORENFaxs = ditem.Item.VALNORENFaxs;
                dbItem.RCOIEMails = ditem.Item.RCOIEMails;
                dbItem.GEKFaxs = ditem.Item.GEKFaxs;
                dbItem.GEKPhones = ditem.Item.GEKPhones;
                dbItem.GEKFaxs = ditem.Item.GEKFaxs;
                dbItem.GEKEMails = ditem.Item.GEKEMails;
                dbItem.GEKDFio = ditem.Item.GEKDFio;
                dbItem.GEKAddress = ditem.Item.GEKAddress;
                SaveItem(ditem.IsNew, dbItem);
            }
            // This runs once per call, outside the loop, so it is reached even when no entry
            // passed the filter.
            MessageManager.DoProgressStep();
        }
    }
}
