/*
 * Writes imported wave records into their entities, fetched by WaveGlobalID and filled with scheme
 * version, name and code, then saved with the entry's IsNew flag. One progress step closes the
 * batch.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class WavesExecute : DtoDictionaryExecute<ImportEntity<WavesDto>, DatWaves>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<WavesDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var el in items)
            {
                var itemEntity = GetItem(el.Item.WaveGlobalID);
                itemEntity.WaveGlobalID = el.Item.WaveGlobalID;
                itemEntity.SchemeVersionID = el.Item.SchemeVersionID;
                itemEntity.WaveName = el.Item.WaveName;
                // The DTO's WaveCode goes into the entity's Code property, since the two types
                // name this field differently.
                itemEntity.Code = el.Item.WaveCode;
                SaveItem(el.IsNew, itemEntity);
            }
            MessageManager.DoProgressStep();
        }
    }
}
