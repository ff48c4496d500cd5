/*
 * Copies document type rows from import DTOs into domain records: entries marked ready and not
 * equal to the database are looked up by document type code, overwritten field by field, and
 * handed to the base class's SaveItem with their new-or-existing flag.
 */
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    internal class DocumentTypesExecute : DtoDictionaryExecute<ImportEntity<DocumentTypesDto>, RbdcDocumentTypes>
    {
        /// <summary>
        /// Выполняет сохранение данных
        /// </summary>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<DocumentTypesDto>> items)
        {
            // ToArray runs the filter over every item before the first lookup or save takes place.
            foreach (var i in
                    from i in items.Where(
                            x => x.ReadyToImport && !x.DbEqualented)
                                .ToArray()
                    select i)
            {
                var dbItem = GetItem(i.Item.DocumentTypeCode);
                dbItem.DocumentTypeCode = i.Item.DocumentTypeCode;
                dbItem.DocumentTypeName = i.Item.DocumentTypeName;
                dbItem.SortBy = i.Item.SortBy;
                SaveItem(i.IsNew, dbItem);
            }
            MessageManager.DoProgressStep();
        }
    }
}
