/*
 * Saves station exam auditory rows from an import. Items flagged IsDeleted are removed by id
 * first. Each remaining item that is not permanently deleted gets a fresh Guid if it is new and an
 * entity from GetItem. Its auditorium and station-exam links are resolved by id, its places count,
 * preparation flag and exam format are copied, and it is passed to SaveItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Services.Import.Executors.SaveDto.SqlExecute;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class StationExamAuditoryFbExecute : StationExamAuditoryExecute
    {
        protected override void Execute(
            IEnumerable<ImportEntity<TORNETOR.Client.Dto.StationExamAuditoryDto>> items)
        {
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            foreach (
                var item in items.Where(x => !(x.IsDeleted || x.IsDeletedPermanently)))
            {
                CurrentProccess += 1;

                // The Guid is written to DtoId before entity.Id is set from it, so the import item
                // and the entity share the same key.
                if (item.IsNew) item.DtoId = Guid.NewGuid();

                var entity = GetItem(item.Item);

                entity.Id = item.DtoId;
                entity.Auditorium = RbdAuditoriums.Find(item.Item.AuditoriumId);
                entity.StationExam = RbdStationsExams.Find(item.Item.StationExamId);
                entity.PlacesCount = item.Item.PlacesCount;
                entity.IsPreparation = item.Item.IsPreparation;
                entity.ExamFormatCode = item.Item.ExamFormatCode;

                SaveItem(item.Item, entity);
            }
        }
    }
}
