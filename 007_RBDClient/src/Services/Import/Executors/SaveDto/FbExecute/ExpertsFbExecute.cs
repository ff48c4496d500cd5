/*
 * Imports experts by mapping every item that is not permanently deleted onto the entity from
 * GetItem. The name parts are combined into a Fio value, and the document is built from a
 * looked-up type plus series and number. Optional dictionary references are set to null when the
 * source value is absent. Each entity is saved through the SaveItem overload that takes the DTO,
 * and UpdateDuplicates runs once after all saves.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Nested;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using Environment = System.Environment;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class ExpertsFbExecute: ExpertsExecute
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<RBD.Client.Services.Import.Common.Entities.ImportEntities.ImportExpertEntity> items)
        {
            foreach (ImportExpertEntity item in items.Where(x => !x.IsDeletedPermanently))
            {
                this.CurrentProccess += 1;

                var ms = this.GetItem(item.Item);
                // Soft-deleted experts are not skipped; they are still saved, with the flag
                // copied.
                ms.IsDeleted = item.Item.IsDeleted;
                ms.ExpertCode = item.Item.ExpertCode;
                ms.Fio = new Fio(item.Item.Surname, item.Item.Name, item.Item.SecondName);
                // The Document value is rebuilt from the three source values on every import.
                ms.Document = new Document(Domain.RbdcDocumentTypes.TryFind(item.Item.DocumentTypeCode),
                    item.Item.DocumentSeries, item.Item.DocumentNumber);
                // Пол является обязательным для эксперта, поэтому мы не проверяем поле "SEX" на NULL
                ms.Sex = item.Item.Sex;
                // EducationType passes .Value to TryFind, while the later optional lookups pass
                // the nullable itself after the HasValue check.
                ms.EducationType = item.Item.EducationType.HasValue
                    ? Domain.RbdcEducationTypes.TryFind(item.Item.EducationType.Value)
                    : null;
                ms.Seniority = item.Item.Seniority;
                ms.Position = item.Item.Position;
                ms.PrecedingYear = item.Item.PrecedingYear;
                ms.BirthYear = item.Item.BirthYear;
                ms.ThirdVerifyAcc = item.Item.ThirdVerifyAcc;
                ms.EducationKind = item.Item.EducationKind.HasValue
                    ? Domain.RbdcEducationKinds.TryFind(item.Item.EducationKind)
                    : null;
                ms.School = item.Item.School.HasValue
                    ? Domain.RbdSchools.TryFind(item.Item.School)
                    : null;
                ms.Government = item.Item.Government.HasValue
                    ? Domain.RbdGovernments.TryFind(item.Item.Government)
                    : null;
                ms.NotSchoolJob = item.Item.NotSchoolJob;
                ms.Qualification = item.Item.Qualification;
                ms.InConflictCommission = item.Item.InConflictCommission;
                ms.ExpertCategory = item.Item.ExpertCategory.HasValue
                    ? Domain.Dictionaries.RbdcExpertCategories.TryFind(item.Item.ExpertCategory)
                    : null;

                this.SaveItem(item.Item, ms);
            }

            // Receives the full items sequence, including permanently deleted entries that the
            // loop skipped.
            UpdateDuplicates(items);
        }
    }
}
