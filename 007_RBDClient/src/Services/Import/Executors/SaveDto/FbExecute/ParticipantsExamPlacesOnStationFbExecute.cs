/*
 * Writes participant exam places to Firebird one record at a time. Each item that is not deleted
 * gets its entity from GetItem. Its place, participant-exam-on-station and auditorium links are
 * loaded by id through ActiveRecord, and IsManual is copied before the entity is saved. The saved
 * entity's id is then written back to the import item.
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
    public class ParticipantsExamPlacesOnStationFbExecute
        : ParticipantsExamPlacesOnStationExecute
    {
        /// <summary>
        /// Реализует механизм выполнения операций, специфический для Firebird
        /// </summary>
        /// <param name="items">Множество элементов для записи в БД</param>
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsExamPlacesOnStationDto>> items)
        {
            // Deleted and permanently deleted items are skipped here, so this method performs no
            // removals.
            foreach (var dto in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                // Advances the progress counter once per saved item.
                CurrentProccess += 1;
                var entity = GetItem(dto.Item);

                // Each link is looked up in the database by the id carried on the DTO.
                entity.PlacesID = ActiveRecordBase<RbdcPlaces>.Find(dto.Item.PlaceId);
                entity.ParticipantsExamsOnStation = ActiveRecordBase<RbdParticipantsExamsOnStation>.Find(dto.Item.ParticipantExamOnStationId);
                entity.StationExamAuditory = ActiveRecordBase<RbdStationExamAuditory>.Find(dto.Item.StationExamAuditoryId);
                entity.IsManual = dto.Item.IsManual;

                SaveItem(dto.Item, entity);

                // Both DtoId and IdInDb take the saved entity's Id, so later steps refer to the
                // stored row.
                dto.DtoId = dto.IdInDb = entity.Id;
            }
        }
    }
}
