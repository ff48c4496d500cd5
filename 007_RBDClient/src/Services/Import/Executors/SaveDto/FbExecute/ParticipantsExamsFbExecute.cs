/*
 * Applies imported participant-exam links. A batch Delete runs first, then all participants are
 * loaded once into an in-memory map. For each exam-pass status found on existing entries, one bulk
 * update runs. Finally each live entry is mapped to an entity, given its exam and participant, and
 * saved, with its database id written back.
 */
using System.Linq;
using System.Collections.Generic;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    using ExecuteAbstract;
    using Common.Entities.ImportEntities;
    using Domain;
    using TORNETOR.Client.Dto;

    public class ParticipantsExamsFbExecute : ParticipantsExamsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsExamsDto>> items)
        {
            //обриши
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent)
                .Select(x => x.DtoId));

            // Keyed by participant Id for the loop's lookups. ToDictionary throws on a duplicate
            // Id, and the later indexer throws if an entry's participant is not stored.
            Dictionary<System.Guid, RbdParticipants> dic = RbdParticipants.FindAll().ToDictionary(x => x.Id, y => y);

            items = items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently);

            // Example: existing entries with statuses 1, 1, 2 and null give the list [1, 2]. New
            // entries and null statuses are skipped.
            List<int?> statuses = items
                .Where(c => !c.IsNew && c.Item.ExamPassStatus.HasValue)
                .GroupBy(c => c.Item.ExamPassStatus)
                .Select(g => g.Key)
                .Distinct()
                .ToList();
            foreach (var status in statuses)
            {

                // This selection does not check IsNew, so any live entry with this status is
                // passed to the bulk update.
                var exams_ids_to_upd = items
                    .Where(c => c.Item.ExamPassStatus == status)
                    .Select(c => c.DtoId); 
                
                RbdParticipantsExams.UpdateExamPassStatus(exams_ids_to_upd, status.Value);
            }
            

            foreach (var i in items)
            {
                CurrentProccess++;
                var item = GetItem(i.Item);
                
                item.Exam = DatExams.Find(i.Item.Exam);
                item.Participant = dic[i.Item.Participant];
                item.CreateDate = i.Item.CreateDate;
                item.ExamFormatCode = i.Item.ExamFormatCode;

                SaveItem(i.Item, item);
                // The saved entity's id goes into both DtoId and IdInDb.
                i.DtoId = i.IdInDb = item.Id;
            }
        }

    }
}
