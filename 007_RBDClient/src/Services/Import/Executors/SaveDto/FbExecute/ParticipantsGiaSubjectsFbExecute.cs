/*
 * Saves participant subject imports one record at a time through ActiveRecord. Deletions run first
 * and skip items that were already deleted through their parent. Then each item that is neither
 * deleted nor permanently deleted is loaded or created, linked to its subject and participant, and
 * saved. Finally the saved row's id is written back to both DtoId and IdInDb of the import entity.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    class ParticipantsGiaSubjectsFbExecute : ParticipantsGiaSubjectsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsGiaSubjectDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));

            
            foreach (var dtoItem in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                CurrentProccess++;
                var item = GetItem(dtoItem.Item);
                item.Subject = DatSubjects.Find(dtoItem.Item.SubjectCode);
                item.Participant = ActiveRecordBase<RbdParticipants>.Find(dtoItem.Item.Participant);

                SaveItem(dtoItem.IsNew, item);

                dtoItem.DtoId = dtoItem.IdInDb = item.Id;
            }
        }
    }
}
