/*
 * Removes, from a batch of imported addresses, only the entries flagged as permanently deleted,
 * passing their DTO ids to the Delete inherited from AddressExecute.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
    public class AddressDeletePermanentlyExecute : AddressExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<AddressDto>> items)
        {
            Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
        }
    }
}
