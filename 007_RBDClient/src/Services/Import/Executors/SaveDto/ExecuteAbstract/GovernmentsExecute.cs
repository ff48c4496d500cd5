/*
 * Binds the generic DtoExecute base to GovernmentsDto import entities and RbdGovernments records,
 * and adds no behaviour of its own.
 */
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class GovernmentsExecute : DtoExecute<ImportEntity<GovernmentsDto>, RbdGovernments>
    { }
}
