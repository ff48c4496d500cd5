/*
 * Imports schools. Every row, deleted ones included, is counted in CurrentProccess and copied onto
 * the object from GetItem, with coded fields resolved to dictionary and reference entities through
 * Find, and then saved with SaveItem given the DTO. After the loop, UpdateDuplicates receives the
 * whole collection once, so it only sees the rows after all of them have been saved. DeleteType is
 * copied onto the object rather than acted on here.
 */
using System.Collections.Generic;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Base;


namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
  /// <summary>
  /// Импортер школ ППЭ
  /// </summary>
  public class SchoolsFbExecute : SchoolsExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportSchoolEntity> items)
    {
      foreach (var importItem in items)
      {
        CurrentProccess += 1;

        var item = GetItem(importItem.Item);
        item.SchoolCode = importItem.Item.SchoolCode;
        item.DeleteType = importItem.Item.DeleteType;
        // Each coded reference is looked up by its key. SchoolKind is cast to int because this
        // dictionary's Find takes an int key.
        item.SchoolProperty = RbdcSchoolProperties.Find(importItem.Item.SchoolProperty);
        item.TownType = RbdcDictionary<RbdcTownTypes>.Find(importItem.Item.TownType);
        item.SchoolKind = RbdcDictionary<RbdcSchoolKinds>.Find((int)importItem.Item.SchoolKind);
        item.Area = RbdAreas.Find(importItem.Item.Area);
        item.Government = RbdGovernments.Find(importItem.Item.Government);
        item.Township = RbdTownships.Find(importItem.Item.Township);

        item.SchoolName = importItem.Item.SchoolName;
        item.People11 = importItem.Item.People11;
        item.People9 = importItem.Item.People9;
        item.ShortName = importItem.Item.ShortName;
        item.Address = importItem.Item.Address;
        item.LawAddress = importItem.Item.LawAddress;
        item.Phones = importItem.Item.Phones;
        item.Faxs = importItem.Item.Faxs;
        item.Mails = importItem.Item.Mails;
        item.WWW = importItem.Item.WWW;
        item.ChargeFIO = importItem.Item.ChargeFIO;
        item.DPosition = importItem.Item.DPosition;
        item.FIO = importItem.Item.FIO;
        item.LicRegNo = importItem.Item.LicRegNo;
        item.LicIssueDate = importItem.Item.LicIssueDate;
        item.LicFinishingDate = importItem.Item.LicFinishingDate;
        item.AccCertIssueDate = importItem.Item.AccCertIssueDate;
        item.AccCertFinishingDate = importItem.Item.AccCertFinishingDate;
        item.IsTOM = importItem.Item.IsTOM;
        item.AccCertRegNo = importItem.Item.AccCertRegNo;
        // SchoolFlags is stored on the domain object as a plain int.
        item.SchoolFlags = (int)importItem.Item.SchoolFlags;
        item.ChargePhones = importItem.Item.ChargePhones;
        item.ChargeMails = importItem.Item.ChargeMails;
        SaveItem(importItem.Item, item);
      }
      // items is enumerated a second time here, so a deferred source would be evaluated again.
      UpdateDuplicates(items);
    }
  }
}
