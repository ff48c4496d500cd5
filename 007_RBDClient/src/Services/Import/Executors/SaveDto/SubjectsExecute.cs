/*
 * Writes imported subject records into their entities. Each ready entry that is not already equal
 * to the database is fetched by SubjectCode. It then receives its scheme version, global ID, name,
 * test type and the four task amounts A to D, and is saved with its IsNew flag.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class SubjectsExecute : DtoDictionaryExecute<ImportEntity<SubjectsDto>, DatSubjects>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<SubjectsDto>> items)
        {
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var el in items)
            {
                var itemEntity = GetItem(el.Item.SubjectCode);
                itemEntity.SubjectCode = el.Item.SubjectCode;    
                itemEntity.SchemeVersionID = el.Item.SchemeVersionID;
                itemEntity.SubjectGlobalID = el.Item.SubjectGlobalID;
                itemEntity.SubjectName = el.Item.SubjectName;
                itemEntity.TaskAmountA = el.Item.TaskAmountA;
                itemEntity.TaskAmountB = el.Item.TaskAmountB;
                itemEntity.TaskAmountC = el.Item.TaskAmountC;
                itemEntity.TaskAmountD = el.Item.TaskAmountD;
                itemEntity.TestTypeCode = el.Item.TestTypeCode;
                SaveItem(el.IsNew, itemEntity);
            }
            // One progress step per call, however many subjects were saved, including zero.
            MessageManager.DoProgressStep();
        }
    }
}
