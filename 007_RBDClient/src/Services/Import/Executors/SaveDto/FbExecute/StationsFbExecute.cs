/*
 * Imports exam stations. Each row, deleted ones included, is counted in CurrentProccess, copied
 * onto the object from GetItem with its references resolved through Find, and saved with SaveItem
 * given the DTO. DeleteType is copied rather than acted on. UpdateDuplicates then receives the
 * full collection once, after every row has been saved.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;


namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
  /// <summary>
  /// Импортер пунктов проведения экзаменов
  /// </summary>
  public class StationsFbExecute : StationsExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportStationEntity> items)
    {
      foreach (var importItem in items)
      {
        CurrentProccess += 1;

        var item = GetItem(importItem.Item);

        item.StationCode = importItem.Item.StationCode;
        item.DeleteType = importItem.Item.DeleteType;
        item.StationName = importItem.Item.StationName;
        // School, PCenter, TimeZone and Address are optional. When the DTO has no value, the
        // reference is set to null, so re-importing a station without it clears the link.
        item.School = importItem.Item.School.HasValue ? RbdSchools.Find(importItem.Item.School) : null;
        item.IsTOM = importItem.Item.IsTOM;
        // Area and Government have no HasValue check, so they are looked up for every row.
        item.Area = RbdAreas.Find(importItem.Item.Area);
        item.Government = RbdGovernments.Find(importItem.Item.Government);
        item.StationAddress = importItem.Item.StationAddress;
        item.Phones = importItem.Item.Phones;
        item.Mails = importItem.Item.Mails;
        item.sVolume = importItem.Item.sVolume;
        item.AuditoriumsCountNeeded = importItem.Item.AuditoriumsCountNeeded;

        item.PCenter = importItem.Item.PCenter.HasValue ? RbdPCenters.Find(importItem.Item.PCenter) : null;
        item.VideoControl = importItem.Item.VideoControl;
        item.ExamForm = importItem.Item.ExamForm;
        item.StationFlags = importItem.Item.StationFlags;

        item.TimeZone = importItem.Item.TimeZoneId.HasValue ? RbdcTimeZones.Find(importItem.Item.TimeZoneId) : null;
        item.Address = importItem.Item.Address.HasValue ? RbdAddress.Find(importItem.Item.Address) : null;
        SaveItem(importItem.Item, item);
      }
      UpdateDuplicates(items);
    }
  }
}
