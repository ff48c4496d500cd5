/*
 * Copies imported government records onto domain entities and saves them, replacing the base
 * GovernmentsExecute step. When the wizard's sender is the Fb server, entries flagged as changed
 * are dropped first. For each remaining entry the progress counter is raised, the entity comes
 * from GetItem, the region is resolved by lookup, and the fields and DeleteType are copied before
 * SaveItem persists it.
 */
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    using ExecuteAbstract;
    using Common.Entities.ImportEntities;
    using Domain;
    using TORNETOR.Client.Dto;

    public class GovernmentsFbExecute : GovernmentsExecute
    {
        protected override void Execute(IEnumerable<ImportEntity<GovernmentsDto>> items)
        {
            // Only the FbServer sender filters out changed entries; entries from any other sender
            // are all saved.
            if (WizardSettings.Sender == RBD.Common.Enums.ImportSenderType.FbServer)
                items = items.Where(c => !c.IsChanged);

            foreach (var i in items)
            {
                CurrentProccess++;
                var item = GetItem(i.Item);
                
                // The region is resolved from the DTO's region key through RbdCurrentRegion.Find
                // rather than copied as a value.
                item.CurrentRegion = RbdCurrentRegion.Find(i.Item.CurrentRegion);
                
                // dto није измењен, те ове параметре морамо сачувати               
                item.LawAddress = i.Item.LawAddress;
                item.Address = i.Item.Address;
                item.GovernmentName = i.Item.GovernmentName;
                item.GovernmentCode = i.Item.GovernmentCode;
                item.GType = i.Item.GType;
                item.Mails = i.Item.Mails;
                item.WWW = i.Item.WWW;
                item.Faxes = i.Item.Faxes;
                item.Phones = i.Item.Phones;
                item.SpecialistMails = i.Item.SpecialistMails;
                item.SpecialistPhones = i.Item.SpecialistPhones;
                item.SpecialistFIO = i.Item.SpecialistFIO;
                item.ChargePosition = i.Item.ChargePosition;
                item.ChargeFIO = i.Item.ChargeFIO;

                item.DeleteType = i.Item.DeleteType;
                SaveItem(i.Item, item);
            }
        }
        
    }
}
