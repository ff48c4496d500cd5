/*
 * Writes imported verbal exam place assignments to the domain, resolving the place, the exam on
 * station and the auditory through their lookups and copying the manual flag. Unlike its sibling
 * executors it issues no Delete, so deleted or permanently deleted entries are simply skipped.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    /// <summary>
    /// Поместа за устни изпити
    /// </summary>
    public class ParticipantsVerbalExamPlacesOnStationFbExecute : ParticipantsVerbalExamPlacesOnStationExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> items)
        {
            // Each processed entry advances CurrentProccess, and SaveItem receives the DTO itself
            // instead of an IsNew flag.
            foreach (var item in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                CurrentProccess += 1;
                var participantsVerbalExamPlacesOnStation = GetItem(item.Item);
                participantsVerbalExamPlacesOnStation.PlacesID = RbdcPlaces.Find(item.Item.PlaceId);
                participantsVerbalExamPlacesOnStation.ParticipantsExamsOnStation = RbdParticipantsExamsOnStation.Find(item.Item.ParticipantExamOnStationId);
                participantsVerbalExamPlacesOnStation.StationExamAuditory = RbdStationExamAuditory.Find(item.Item.StationExamAuditoryId);
                participantsVerbalExamPlacesOnStation.IsManual = item.Item.IsManual;
                SaveItem(item.Item, participantsVerbalExamPlacesOnStation);
                // Both ids are taken after saving, so later steps see the stored entity's Id.
                item.DtoId = item.IdInDb = participantsVerbalExamPlacesOnStation.Id;
            }
        }
    }
}
