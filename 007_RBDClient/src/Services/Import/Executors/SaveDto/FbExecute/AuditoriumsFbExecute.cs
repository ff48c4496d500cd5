/*
 * Maps each imported auditorium DTO onto the entity that GetItem returns, looks up the station
 * reference, and saves the entity. It then writes the saved entity's Id back into the import
 * entity. Every item is processed, with no deletion filter here.
 */
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    public class AuditoriumsFbExecute: AuditoriumsExecute
    {
        protected override void Execute(IEnumerable<RBD.Client.Services.Import.Common.Entities.ImportEntities.ImportEntity<TORNETOR.Client.Dto.AuditoriumsDto>> items)
        {
            foreach (var item in items)
            {
                this.CurrentProccess += 1;

                var ms = this.GetItem(item.Item);
                ms.AuditoriumCode    = item.Item.AuditoriumCode;
                ms.AuditoriumName    = item.Item.AuditoriumName;
                ms.ColsCount         = item.Item.ColsCount;
                ms.RowsCount         = item.Item.RowsCount;
                ms.DeleteType        = item.Item.DeleteType;
                ms.LimitPotencial    = item.Item.LimitPotencial;
                // Station is resolved through RbdStations.Find rather than copied as a raw value.
                ms.Station           = RbdStations.Find(item.Item.Station);
                ms.OrganizerOrder    = item.Item.OrganizerOrder;
                ms.VideoControl      = item.Item.VideoControl;
                ms.ExamForm          = item.Item.ExamForm;
                ms.IsLab             = item.Item.IsLab;
                this.SaveItem(item.Item, ms);
                // Both DtoId and IdInDb take ms.Id after the save, so later import steps see the
                // stored id.
                item.DtoId = item.IdInDb = ms.Id;
            }
        }
    }
}
