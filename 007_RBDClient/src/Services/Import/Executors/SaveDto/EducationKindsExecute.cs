/*
 * Imports education-kind dictionary entries. Each entry that is ready for import and not already
 * equal to its database row is looked up by EduKindID, has its fields copied over and is saved
 * with its IsNew flag. One progress step follows the loop.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class EducationKindsExecute : DtoDictionaryExecute<ImportEntity<EducationKindsDto>, RbdcEducationKinds>
    {
        protected override void Execute(IEnumerable<ImportEntity<EducationKindsDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var ditem in items)
            {
                // EduKindID is both the lookup key here and copied back on the next line, so the
                // stored row's ID always equals the DTO's.
                RbdcEducationKinds dbItem = GetItem(ditem.Item.EduKindID);
                dbItem.EduKindID = ditem.Item.EduKindID;
                dbItem.EduKindCode = ditem.Item.EduKindCode;
                dbItem.EduKindName = ditem.Item.EduKindName;
                dbItem.SortBy = ditem.Item.SortBy;
                SaveItem(ditem.IsNew, dbItem);
            }
            MessageManager.DoProgressStep();
        }
    }
}
