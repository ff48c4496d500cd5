/*
 * Saves station-exam rows. Items flagged IsDeleted are deleted by id. Each remaining item that is
 * not permanently deleted gets a Guid if new and an entity from GetItem. Its id, lock flag, exam,
 * station and places count are set, and it is passed to SaveItem.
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
    public class StationsExamsFbExecute : StationsExamsExecute
    {
        protected override void Execute(
            IEnumerable<ImportEntity<TORNETOR.Client.Dto.StationsExamsDto>> items)
        {
            
            
            Delete(items.Where(x => x.IsDeleted).Select(x => x.DtoId));

            foreach (
                var item in items.Where(x => !(x.IsDeleted || x.IsDeletedPermanently)))
            {
                CurrentProccess += 1;

                if (item.IsNew) item.DtoId = Guid.NewGuid();

                var entity = GetItem(item.Item);

                entity.Id = item.DtoId;
                entity.LockOnStation = item.Item.LockOnStation;
                // The exam is resolved through DatExams by the DTO's Exam value, and the station
                // through RbdStations by its Station value.
                entity.Exam = DatExams.Find(item.Item.Exam);
                entity.Station = RbdStations.Find(item.Item.Station);
                entity.PlacesCount = item.Item.PlacesCount;               

                SaveItem(item.Item, entity);
            }
        }
    }
}
