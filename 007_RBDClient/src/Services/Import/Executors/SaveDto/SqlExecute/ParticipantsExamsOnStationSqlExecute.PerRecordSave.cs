/*
 * Writes a batch of imported participant-exam-on-station records. Station imports first call
 * DeleteAllByStations; other senders delete only the items flagged as deleted. Every item not
 * flagged as deleted or permanently deleted is then mapped onto an entity and handed to SaveItem.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
    public class ParticipantsExamsOnStationSqlExecute : ParticipantsExamsOnStationExecute
    {
        protected override void Execute(
            IEnumerable<ImportEntity<TORNETOR.Client.Dto.ParticipantsExamsOnStationDto>> items)
        {     
           // Station imports are cleared through DeleteAllByStations up front, so the per-item
           // deletion below runs only for other senders.
           if (WizardSettings.Sender == ImportSenderType.Station)
            {
                ParticipantsExamsOnStationExecute.DeleteAllByStations();
            } 

            if (WizardSettings.Sender != ImportSenderType.Station)
                Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            foreach (
                var item in items.Where(x => !(x.IsDeleted || x.IsDeletedPermanently)))
            {
                // The progress counter counts only the items that get saved, not the deleted ones.
                CurrentProccess += 1;

                var entity = GetItem(item.Item);

                entity.Id = item.DtoId;
                // Both links are looked up with Find, using the ids carried on the DTO.
                entity.ParticipantExam = RbdParticipantsExams.Find(item.Item.ParticipantExamId);
                entity.StationExam = RbdStationsExams.Find(item.Item.StationExamId);
                entity.ExamGlobalID = item.Item.Exam;

                SaveItem(item.Item, entity);
            }
        }
    }
}
