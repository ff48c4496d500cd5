/*
 * Binds the generic DtoExecute base to PCentersDto import entities and RbdPCenters records, and
 * adds no members.
 */
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class PCentersExecute : DtoExecute<ImportEntity<PCentersDto>, RbdPCenters>
    { }
}
