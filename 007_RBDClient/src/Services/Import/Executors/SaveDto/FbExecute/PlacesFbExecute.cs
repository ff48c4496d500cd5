/*
 * Imports exam places. Deleted rows are removed by DtoId, then each live row is filled from its
 * DTO, linked to an auditorium and saved, with the database id copied back into the import entity.
 * Auditoriums are loaded once into a dictionary keyed by Id, so the loop makes no per-row query
 * for them.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;


namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
  /// <summary>
  /// Импортер мест
  /// </summary>
  public class PlacesFbExecute : PlacesExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportEntity<PlacesDto>> items)
    {
      Delete(from x in items where x.IsDeleted select x.DtoId);

      var auditoriums = ActiveRecordBase<RbdAuditoriums>.FindAll().ToDictionary(x => x.Id);
      // Reassigning items narrows the loop to live rows. The query is deferred, so it is evaluated
      // when the foreach starts.
      items = from x in items where !x.IsDeleted && !x.IsDeletedPermanently select x;

      foreach (var importItem in items)
      {
        SetProess(importItem.Item.Id);

        var item = GetItem(importItem.Item);
        // The dictionary indexer throws KeyNotFoundException if AuditoriumId is not among the
        // auditoriums loaded above.
        item.Auditorium = auditoriums[importItem.Item.AuditoriumId];
        item.Col = importItem.Item.Col;
        item.Row = importItem.Item.Row;
        item.IsBad = importItem.Item.IsBad;
        item.PlaceType = importItem.Item.PlaceType;

        SaveItem(importItem.IsNew, item);
        importItem.DtoId = importItem.IdInDb = item.Id;
      }
    }
  }
}
