/*
 * Saves a batch of imported school-class records. Deleted entries go to the base Delete. Each
 * remaining entry is loaded or created through GetItem, its fields are copied from the DTO, and
 * the school and lookup references are resolved by id. The entry is then saved, and its database
 * id is written back onto the import entity.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class SchoolClassesFbExecute : SchoolClassesExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<SchoolClassesDto>> items)
        {

            // Deleted items are removed first, and the loop below walks only the items that are
            // not deleted.
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            foreach (var dtoItem in items.Where(x => !x.IsDeleted))
            {
                CurrentProccess++;
                var item = GetItem(dtoItem.Item);

                // IsNew is tested first, so the current School is read only for items that are not
                // new; the school is looked up again only when its id differs.
                if (dtoItem.IsNew || item.School.Id != dtoItem.Item.School)
                    item.School = ActiveRecordBase<RbdSchools>.Find(dtoItem.Item.School);

                item.SchoolClassCode = dtoItem.Item.SchoolClassCode;
                item.SchoolClassDescription = dtoItem.Item.SchoolClassDescription;
                item.Year = RbdcDictionary<RbdcYears>.Find(dtoItem.Item.YearId);
                item.Profile = RbdcDictionary<RbdcClassProfiles>.Find(dtoItem.Item.ClassProfile);
                item.DeleteType = dtoItem.Item.DeleteType;
                item.ClassParallel = RbdcDictionary<RbdcClassParallels>.Find(dtoItem.Item.ClassParallel);
                item.IsActive = dtoItem.Item.IsActive;

                SaveItem(dtoItem.IsNew, item);

                // Both ids take item.Id after SaveItem, so a newly created record's database id
                // reaches the import entity.
                dtoItem.DtoId = dtoItem.IdInDb = item.Id;
            }
        }

    }
}
