/*
 * Saves expert-subject links. Flagged deletions that came neither from the parent nor from
 * permanent removal go to Delete by DtoId. Each remaining live item has its subject and expert
 * resolved by Find and gets a category, verification and check-form values. It is then saved with
 * its Id written back.
 */
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class ExpertsSubjectsFbExecute : ExpertsSubjectsExecute
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<RBD.Client.Services.Import.Common.Entities.ImportEntities.ImportEntity<TORNETOR.Client.Dto.ExpertsSubjectsDto>> items)
        {
            //Сохраняем элементы, помеченные для удаления
            this.Delete(from x in items
                where x.IsDeleted && !x.IsDeletedByParent && !x.IsDeletedPermanently
                select x.DtoId);

            //Сохраняем
            foreach (var item in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                this.CurrentProccess += 1;

                var ms = this.GetItem(item.Item);
                ms.Subject = Domain.DatSubjects.Find(item.Item.SubjectCode);
                ms.Expert = Domain.RbdExperts.Find(item.Item.Expert);
                // When ExpertCategoryId is absent, the lookup uses
                // RbdcExpertCategories.FistCategory instead of leaving the category unset.
                ms.Category = item.Item.ExpertCategoryId.HasValue
                    ? Domain.Dictionaries.RbdcExpertCategories.TryFind(item.Item.ExpertCategoryId)
                    : Domain.Dictionaries.RbdcExpertCategories.TryFind(RbdcExpertCategories.FistCategory);
                ms.ThirdVerifyAcc = item.Item.ThirdVerifyAcc;
                // This is a plain enum cast, so an integer with no matching CheckForm member still
                // converts without error.
                ms.CheckForm = (CheckForm)item.Item.CheckForm;

                this.SaveItem(item.IsNew, ms);
                item.DtoId = item.IdInDb = ms.Id;
            }
        }
    }
}
