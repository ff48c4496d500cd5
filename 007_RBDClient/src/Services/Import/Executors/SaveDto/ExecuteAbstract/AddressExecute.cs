/*
 * Abstract base binding address import entries to RbdAddress. Its Delete override sends the ids to
 * MarkIsDeleted, and subclasses supply Execute.
 */
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class AddressExecute : DtoExecute<ImportEntity<AddressDto>, RbdAddress>
    {
        protected override void Delete(System.Collections.Generic.IEnumerable<System.Guid> ids)
        {
            MarkIsDeleted(ids);
        }
    }
}
