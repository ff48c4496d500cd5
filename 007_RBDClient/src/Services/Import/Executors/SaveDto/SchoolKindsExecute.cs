/*
 * Imports school kind dictionary entries, linking each to its school type, and saves only ready
 * records that differ from the database.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class SchoolKindsExecute : DtoDictionaryExecute<ImportEntity<SchoolKindsDto>,
                                                               RbdcSchoolKinds>
    {
        
        #region methods overriding

        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<SchoolKindsDto>> items)
        {
            // The filter keeps only ready, non-equal entries, and ToArray evaluates it once before
            // the save loop.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var entity in items)
            {
                RbdcSchoolKinds item = GetItem(entity.Item.SchoolKindID);

                item.SchoolKindID = entity.Item.SchoolKindID;
                // The school type is always looked up here, because unlike participant categories
                // the source ID is not optional.
                item.SchoolTypeFK = RbdcSchoolTypes.Find(entity.Item.SchoolTypeID, true);
                item.SchoolKindCode = entity.Item.SchoolKindCode;
                item.SchoolKindName = entity.Item.SchoolKindName;
                item.SortBy = entity.Item.SortBy;

                SaveItem(entity.IsNew, item);
            }
            // One progress step per batch, matching the other dictionary executors.
            MessageManager.DoProgressStep();
        }

        #endregion methods overriding
    }
}
