/*
 * Imports exam-technology dictionary entries. Only entries that are ready to import and differ
 * from the database copy are processed, and each one is copied field by field onto its dictionary
 * record and saved.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    public class ExamTechnologiesExecute : DtoDictionaryExecute<ImportEntity<ExamTechnologyDto>, RbdcExamTechnologies>
    {
        protected override void Execute(IEnumerable<ImportEntity<ExamTechnologyDto>> items)
        {
            // ToArray runs the filter once, so the loop works on a fixed set of entries.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();

            foreach (var m in items)
            {
                // The record is keyed by the DTO's TechnologyID, and the same id is written to
                // item.Id below.
                var item = GetItem(m.Item.TechnologyID);

                item.Id = m.Item.TechnologyID;
                item.Code = m.Item.TechnologyCode;
                item.Name = m.Item.TechnologyName;
                item.IsSpecial = m.Item.IsSpecial;
                item.SortBy = m.Item.SortBy;

                // IsNew tells SaveItem whether to insert the record or update it.
                SaveItem(m.IsNew, item);
            }

            // This is called once after the loop, so the whole batch is one progress step, even
            // when no entry passes the filter.
            MessageManager.DoProgressStep();
        }
    }
}
