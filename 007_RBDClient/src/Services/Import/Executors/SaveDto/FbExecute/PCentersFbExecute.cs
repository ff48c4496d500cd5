/*
 * Copies each imported PCentersDto onto the object returned by GetItem and stores it with
 * SaveItem, adding one to CurrentProccess per row. Deleted rows are neither filtered out nor
 * removed; their deletion flag is copied onto the object and saved with it.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;


namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
  /// <summary>
  /// Импортер РЦОИ
  /// </summary>
  public class PCentersFbExecute : PCentersExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportEntity<PCentersDto>> items)
    {
      foreach (var importItem in items)
      {
        CurrentProccess += 1;

        var item = GetItem(importItem.Item);

        item.PCenterCode = importItem.Item.PCenterCode;
        item.PCenterName = importItem.Item.PCenterName;
        item.PCenterAddress = importItem.Item.PCenterAddress;
        
        item.Phones = importItem.Item.Phones;
        item.Mails = importItem.Item.Mails;
        item.ChargeFIO = importItem.Item.ChargeFIO;

        // IsDeleted is read through the DtoBase cast, so the saved object keeps the incoming
        // deletion flag instead of being dropped.
        item.IsDeleted = ((DtoBase)importItem.Item).IsDeleted;
        SaveItem(importItem.Item, item);
      }
    }
  }
}
