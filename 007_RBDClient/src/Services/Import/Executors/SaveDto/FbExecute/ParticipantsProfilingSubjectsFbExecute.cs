/*
 * Saves the subjects a participant takes for profiling. Items flagged IsDeleted and not deleted by
 * their parent are removed by DtoId. Each item that is neither deleted nor permanently deleted
 * then has its subject and participant resolved by Find, is saved by IsNew, and gets the saved Id
 * as both DtoId and IdInDb.
 */
#region

using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

#endregion

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    internal class ParticipantsProfilingSubjectsFbExecute : ParticipantsProfilingSubjectsExecute
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<RBD.Client.Services.Import.Common.Entities.ImportEntities.ImportEntity<TORNETOR.Client.Dto.ParticipantsProfilingSubjectDto>> items)
        {
            // Сохраняем элементы, помеченные для удаления
            this.Delete(from x in items
                where x.IsDeleted && !x.IsDeletedByParent
                select x.DtoId);

            //Сохраняем
            foreach (var item in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                this.CurrentProccess += 1;

                var ms = this.GetItem(item.Item);
                ms.Subject = Domain.DatSubjects.Find(item.Item.SubjectCode);
                ms.Participant = Domain.RbdParticipants.Find(item.Item.Participant);
                this.SaveItem(item.IsNew, ms);

                item.DtoId = item.IdInDb = ms.Id;
            }
        }
    }
}
