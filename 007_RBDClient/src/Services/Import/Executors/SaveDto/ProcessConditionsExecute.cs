/*
 * Copies process-condition DTOs that are ready to import and not flagged DbEqualented into
 * RbdcProcessCondition objects. Each object is filled from its DTO and passed to SaveItem with the
 * item's IsNew flag. The progress indicator then advances once for the whole batch.
 */
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Consolidation;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class ProcessConditionsExecute : DtoDictionaryExecute<ImportEntity<ProcessConditionDto>, RbdcProcessCondition>
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<ProcessConditionDto>> items)
        {
            // ToArray evaluates the filter once, so the loop does not re-run it.
            items = items.Where(item => item.ReadyToImport && !item.DbEqualented).ToArray();

            foreach (var item in items)
            {
                var obj = GetItem(item.Item.ProcessConditionID);
                obj.Id = item.Item.ProcessConditionID;
                obj.Code = item.Item.ProcessConditionCode;
                obj.Name = item.Item.ProcessConditionName;
                obj.SortBy = item.Item.SortBy; 
                SaveItem(item.IsNew, obj);
            }
            // This is called after the loop rather than per item, so an empty batch still counts
            // as one step.
            MessageManager.DoProgressStep();
        }
    }
}
