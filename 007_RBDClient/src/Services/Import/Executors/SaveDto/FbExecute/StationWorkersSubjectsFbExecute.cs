/*
 * Imports the subjects of station workers. Rows marked deleted are first passed by DtoId to
 * Delete. Each live row is then linked to its subject and station worker through Find and saved
 * with its IsNew flag. Its new database id is written back into DtoId and IdInDb.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;


namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
  /// <summary>
  /// Импорт предметов организаторов
  /// </summary>
  public class StationWorkersSubjectsFbExecute : StationWorkersSubjectsExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportEntity<StationWorkersSubjectsDto>> items)
    {
      // Rows flagged IsDeletedByParent are not passed to Delete, and the loop's IsDeleted filter
      // skips them as well.
      Delete(from x in items where x.IsDeleted && !x.IsDeletedByParent select x.DtoId);
      foreach (var importItem in from x in items where !x.IsDeleted && !x.IsDeletedPermanently select x)
      {
        SetProess(importItem.Item.StationWorker);

        var item = GetItem(importItem.Item);
        item.Subject = DatSubjects.Find(importItem.Item.SubjectCode);
        item.StationWorker = RbdStationWorkers.Find(importItem.Item.StationWorker);
        SaveItem(importItem.IsNew, item);
        importItem.DtoId = importItem.IdInDb = item.Id;
      }
    }
  }
}
