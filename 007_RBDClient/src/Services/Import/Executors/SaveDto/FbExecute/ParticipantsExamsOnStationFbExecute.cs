/*
 * Imports participant-exam-on-station records for this executor, replacing the Execute of the Sql
 * parent class. When the sender is an institution, existing records are first cleared through the
 * static DeleteAllByStations; any other sender deletes only the items flagged IsDeleted, by id.
 * Each item that is neither deleted nor permanently deleted then advances the progress counter and
 * gets an entity from GetItem. Its id and its participant-exam and station-exam links are resolved
 * by id, and the entity goes to SaveItem.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Services.Import.Executors.SaveDto.SqlExecute;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class ParticipantsExamsOnStationFbExecute : ParticipantsExamsOnStationSqlExecute
    {
        protected override void Execute(
            IEnumerable<ImportEntity<TORNETOR.Client.Dto.ParticipantsExamsOnStationDto>> items)
        {       
           // The two sender checks exclude each other, so an import takes either the bulk clear or
           // the per-id delete, never both.
           if (WizardSettings.Sender == ImportSenderType.Institution)
            {
                ParticipantsExamsOnStationExecute.DeleteAllByStations();
            } 

            if (WizardSettings.Sender != ImportSenderType.Institution)
                Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            foreach (
                var item in items.Where(x => !(x.IsDeleted || x.IsDeletedPermanently)))
            {
                CurrentProccess += 1;

                var entity = GetItem(item.Item);

                // The key comes straight from DtoId, and no new Guid is made here for new items.
                entity.Id = item.DtoId;
                entity.ParticipantExam = RbdParticipantsExams.Find(item.Item.ParticipantExamId);
                entity.StationExam = RbdStationsExams.Find(item.Item.StationExamId);
                entity.ExamGlobalID = item.Item.Exam;

                SaveItem(item.Item, entity);
            }
        }
    }
}
