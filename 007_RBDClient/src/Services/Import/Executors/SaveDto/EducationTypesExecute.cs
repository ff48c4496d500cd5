/*
 * Imports education-type dictionary entries. Entries that are ready for import and differ from the
 * database are fetched by EduTypeID, overwritten field by field and saved according to their IsNew
 * flag.
 */
using System.Collections.Generic;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;
using System.Linq;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Типы образовательных учреждений
    /// </summary>
    public class EducationTypesExecute : DtoDictionaryExecute<ImportEntity<EducationTypesDto>, RbdcEducationTypes>
    {
        protected override void Execute(IEnumerable<ImportEntity<EducationTypesDto>> items)
        {
            // The filter is applied and materialised once. Entries with ReadyToImport false or
            // DbEqualented true are left untouched in the database.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var ditem in items)
            {
                RbdcEducationTypes dbItem = GetItem(ditem.Item.EduTypeID);
                dbItem.EduTypeID = ditem.Item.EduTypeID;
                dbItem.EduTypeCode = ditem.Item.EduTypeCode;
                dbItem.EduTypeName = ditem.Item.EduTypeName;
                dbItem.SortBy = ditem.Item.SortBy;
                SaveItem(ditem.IsNew, dbItem);
            }
            // One progress step is reported per call, however many entries were saved.
            MessageManager.DoProgressStep();
        }
    }
}
