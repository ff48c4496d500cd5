/*
 * Copies each imported area DTO onto the entity that GetItem returns and saves it with the item's
 * IsNew flag. No item is filtered out, and deletion is carried over as the copied IsDeleted value.
 */
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class AreasFbExecute : AreasExecute
    {
        protected override void Execute(System.Collections.Generic.IEnumerable<RBD.Client.Services.Import.Common.Entities.ImportEntities.ImportEntity<TORNETOR.Client.Dto.AreasDto>> items)
        {

            foreach (var item in items)
            {
                // The progress counter rises once per item before any field is copied, so it
                // counts items attempted.
                this.CurrentProccess += 1;

                var ms = this.GetItem(item.Item);
                ms.AreaName = item.Item.AreaName;
                ms.AreaCode = item.Item.AreaCode;
                ms.LawAddress = item.Item.LawAddress;
                ms.Address = item.Item.Address;
                ms.Mails = item.Item.Mails;
                ms.WWW = item.Item.WWW;
                ms.Phones = item.Item.Phones;
                ms.ChargeFIO = item.Item.ChargeFIO;
                ms.IsDeleted = item.Item.IsDeleted;
                
                this.SaveItem(item.IsNew, ms);
            }
        }
    }
}
