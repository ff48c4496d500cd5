/*
 * Saves auditorium-subject links in two passes. First, items flagged IsDeleted that were not
 * deleted through their parent are deleted by DtoId. Then each item that is neither deleted nor
 * permanently deleted has its auditorium and subject resolved by Find, is saved, and gets the
 * saved Id back.
 */
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class AuditoriumsSubjectsFbExecute : AuditoriumsSubjectsExecute
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<RBD.Client.Services.Import.Common.Entities.ImportEntities.ImportEntity<TORNETOR.Client.Dto.AuditoriumsSubjectsDto>> items)
        {
            //Сохраняем элементы, помеченные для удаления
            this.Delete(from x in items
                where x.IsDeleted && !x.IsDeletedByParent
                select x.DtoId);

            //Сохраняем
            foreach (var item in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                // Only saved links advance the progress counter, not deletions.
                this.CurrentProccess += 1;

                var ms = this.GetItem(item.Item);
                ms.Auditorium = Domain.RbdAuditoriums.Find(item.Item.AuditoriumId);
                ms.Subject = Domain.DatSubjects.Find(item.Item.SubjectCode);
                this.SaveItem(item.IsNew, ms);

                item.DtoId = item.IdInDb = ms.Id;
            }
        }
    }
}
