/*
 * Abstract base that only binds participant verbal-exam-place entries to
 * RbdParticipantsVerbalExamPlacesOnStation. It adds no members, so its behaviour comes from
 * DtoExecute and its subclasses.
 */
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class ParticipantsVerbalExamPlacesOnStationExecute : DtoExecute<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>, RbdParticipantsVerbalExamPlacesOnStation>
    {
    }
}
