/*
 * Links experts to exams in two passes. A Delete call by DtoId handles flagged items, then a save
 * pass resolves exam and expert through Find and stores ms.Id into DtoId and IdInDb.
 */
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class ExpertsExamsFbExecute: ExpertsExamsExecute
    {
        /// <summary>
        /// Unlike the auditorium-subject delete, this filter also skips permanently deleted items,
        /// so those are neither deleted nor saved.
        /// </summary>
        protected override void Execute(System.Collections.Generic.IEnumerable<RBD.Client.Services.Import.Common.Entities.ImportEntities.ImportEntity<TORNETOR.Client.Dto.ExpertsExamsDto>> items)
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
                ms.Exam = Domain.DatExams.Find(item.Item.Exam);
                ms.Expert = Domain.RbdExperts.Find(item.Item.Expert);

                this.SaveItem(item.IsNew, ms);
                item.DtoId = item.IdInDb = ms.Id;
            }
        }
    }
}
