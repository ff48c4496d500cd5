/*
 * Applies a batch of imported participant documents in two steps. It first deletes entries marked
 * deleted, unless the deletion came through a parent. It then creates or updates every entry that
 * is neither deleted nor permanently deleted: each one is linked to its participant through
 * RbdParticipants, gets the document fields copied onto it and is saved, and its id is written
 * back to the import entry.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class ParticipantDocumentsFbExecute : ParticipantDocumentsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantDocumentsDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.DtoId));

            foreach (var item in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                CurrentProccess += 1;
                var participantDocument = GetItem(item.Item);
                participantDocument.Participant = RbdParticipants.Find(item.Item.Participant);
                participantDocument.DocumentType = item.Item.DocumentType;
                participantDocument.DocumentName = item.Item.DocumentName;
                participantDocument.DocumentDescription = item.Item.DocumentDescription;
                participantDocument.DateFrom = item.Item.DateFrom;
                participantDocument.DateTo = item.Item.DateTo;
                SaveItem(item.IsNew, participantDocument);
            // Both ids are read after SaveItem, so they hold the Id the entity has once saved.
            item.DtoId = item.IdInDb = participantDocument.Id;
            }
        }
    }
}
