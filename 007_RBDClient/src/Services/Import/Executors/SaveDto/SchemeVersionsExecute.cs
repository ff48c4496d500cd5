/*
 * Imports scheme version dictionary entries, updating or creating each ready, changed record by
 * its version ID, then advancing progress once.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class SchemeVersionsExecute : DtoDictionaryExecute<ImportEntity<SchemeVersionsDto>,
                                                               DatSchemeVersions>
    {
        
        #region methods overriding

        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<SchemeVersionsDto>> items)
        {
            // Entries already equal to the database or not ready are skipped, and the remainder is
            // materialised before saving.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var entity in items)
            {
                DatSchemeVersions item = GetItem(entity.Item.SchemeVersionID);

                item.SchemeVersionID = entity.Item.SchemeVersionID;
                item.SchemeTypeCode = entity.Item.SchemeTypeCode;
                item.SchemeVersionDate = entity.Item.SchemeVersionDate;

                SaveItem(entity.IsNew, item);
            }
            // Progress advances once per call, regardless of how many versions were saved.
            MessageManager.DoProgressStep();
        }

        #endregion methods overriding
    }
}
