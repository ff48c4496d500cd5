/*
 * Saves participant-exam-to-school links: deleted items go to Delete, and each remaining item gets
 * a key and resolved participant exam and school references before SaveItem writes it.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    /// <summary>
    /// Executer ParticipantsExamsOnSchoolFbExecute
    /// </summary>
    public class ParticipantsExamsOnSchoolFbExecute : ParticipantsExamsOnSchoolExecute
    {
        /// <summary>
        /// Execute method
        /// </summary>
        /// <param name="items">Items to execute</param>
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsExamsOnSchoolDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            //Прогрузить ParticipantExamId\School  для каждой модели
            var licsList = items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently).ToList();

            // licsList is a materialized copy of the filter result, so the filter runs only once.
            foreach (var dto in licsList)
            {
                CurrentProccess++;

                // A new item's incoming DtoId is replaced by a fresh Guid, and that Guid is
                // written back to the import entity, so anything reading DtoId later sees the
                // generated key.
                if (dto.IsNew) dto.DtoId = System.Guid.NewGuid();
                var rowItem = GetItem(dto.Item);

                // The row key always equals DtoId, whether it was kept or just generated.
                rowItem.Id = dto.DtoId;
                rowItem.ParticipantExam = ActiveRecordBase<RbdParticipantsExams>.Find(dto.Item.ParticipantExamId);
                rowItem.School = ActiveRecordBase<RbdSchools>.Find(dto.Item.School);

                SaveItem(dto.Item, rowItem);
            }
        }
    }
}
