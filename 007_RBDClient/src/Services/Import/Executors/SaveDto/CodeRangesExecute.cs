/*
 * Saves imported code-range records into the domain store. Execute keeps only entries that are
 * ready for import and not already equal to the database. For each new, non-deleted entry it
 * copies the DTO fields onto a domain object from GetItem, resolves the optional region,
 * government and school references, and passes both objects to SaveItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Linkers.Domain;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Сохранение данных диапазонов кодов.
    /// </summary>
    public class CodeRangesExecute : ExecuteBase.DtoExecute<ImportEntity<CodeRangesDto>, RbdCodeRanges>
    {
        protected override void Execute(IEnumerable<ImportEntity<CodeRangesDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented);
            foreach (var item in items.Where(x => !x.IsDeleted && x.IsNew))
            {
                var tmp = GetItem(item.Item);
                tmp.Id = item.IsNew ? Guid.NewGuid() : item.DtoId;
                tmp.CodeRangeOwner = (CodeRangeOwner)item.Item.CodeRangeOwner;
                tmp.CodeRangeType = (CodeRangeType)item.Item.CodeRangeType;
                tmp.CurrentCode = item.Item.CurrentCode;
                tmp.EndCode = item.Item.EndCode;
                tmp.StartCode = item.Item.StartCode;
                // A reference id that is set but matches no record skips the whole entry, so
                // nothing is saved for it; a null id just leaves that reference unset.
                if (item.Item.CurrentRegion.HasValue)
                {
                    var currentRegion = ActiveRecordBase<RbdCurrentRegion>.TryFind(item.Item.CurrentRegion);
                    if (currentRegion == null)
                        continue;
                    tmp.CurrentRegion = currentRegion;
                }
                if (item.Item.Government.HasValue)
                {
                    var government = ActiveRecordBase<RbdGovernments>.TryFind(item.Item.Government);
                    if (government == null)
                        continue;
                    tmp.Government = government;
                }
                if (item.Item.School.HasValue)
                {
                    var school = ActiveRecordBase<RbdSchools>.TryFind(item.Item.School);
                    if (school == null)
                        continue;
                    tmp.School = school;
                };
                // Parent links are always cleared on import rather than taken from the DTO.
                tmp.ParentCodeRange = null;
                SaveItem(item.Item, tmp);
            }
            // Progress advances once per call, after the loop, not once per saved item.
            MessageManager.DoProgressStep();
        }
    }
}
