/*
 * Imports exam station workers. Each row is counted and copied onto the object from GetItem,
 * including the name parts on item.Fio and the document fields on item.Document, then saved with
 * SaveItem given the DTO. UpdateDuplicates then runs once over all rows. Optional references are
 * resolved only when the DTO carries a value.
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
  /// Импортер организаторов
  /// </summary>
  public class StationWorkersFbExecute : StationWorkersExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportStationWorkerEntity> items)
    {
      foreach (var importItem in items)
      {
        CurrentProccess += 1;

        var item = GetItem(importItem.Item);
        item.DeleteType = importItem.Item.DeleteType;
        item.StationWorkerCode = importItem.Item.StationWorkerCode;
        item.Fio.Surname = importItem.Item.Surname;
        item.Fio.Name = importItem.Item.Name;
        item.Fio.SecondName = importItem.Item.SecondName;
        // A missing Government id sets the reference to null instead of calling Find, so an
        // existing link is cleared when the import omits it.
        item.Government = importItem.Item.Government.HasValue ? RbdGovernments.Find(importItem.Item.Government.Value) : null;
        item.BirthYear = importItem.Item.BirthYear;

        // DocumentType and WorkerPosition pass the nullable value itself to Find after the
        // HasValue check, while the other optional lookups pass .Value.
        item.Document.DocumentType = importItem.Item.DocumentType.HasValue ? RbdcDictionary<RbdcDocumentTypes>.Find(importItem.Item.DocumentType) : null;
        item.WorkerPosition = importItem.Item.WorkerPosition.HasValue ? RbdcDictionary<RbdcSWorkerPositions>.Find(importItem.Item.WorkerPosition) : null;
        item.Document.DocumentNumber = importItem.Item.DocumentNumber;
        item.Document.DocumentSeries = importItem.Item.DocumentSeries;

        item.Sex = importItem.Item.Sex;
        item.School = importItem.Item.School.HasValue ? RbdSchools.Find(importItem.Item.School.Value) : null;
        item.NotSchoolJob = importItem.Item.NotSchoolJob;
        item.SchoolPosition = importItem.Item.SchoolPosition;
        item.PrecedingYear = importItem.Item.PrecedingYear;
        item.Seniority = importItem.Item.Seniority;
        // The DTO's SWorkerCategory is stored in WorkerCategory.
        item.WorkerCategory = importItem.Item.SWorkerCategory;
        item.EducationType = importItem.Item.EducationType.HasValue ? RbdcDictionary<RbdcEducationTypes>.Find(importItem.Item.EducationType.Value) : null;

        item.Phones = importItem.Item.Phones;
        item.Mails = importItem.Item.Mails;

        SaveItem(importItem.Item, item);
      }
      // This is called after the loop, so every row has been saved before it runs.
      UpdateDuplicates(items);
    }
  }
}
