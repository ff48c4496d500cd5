/*
 * Imports links between schools and participants. Deleted rows are removed by DtoId first. Each
 * live row then gets its participant, school and registration date set, is saved with its IsNew
 * flag, and has the resulting database id written back into DtoId and IdInDb.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using Castle.ActiveRecord;


namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
  /// <summary>
  /// Импортер участников школ
  /// </summary>
  public class SchoolParticipantsFbExecute : SchoolParticipantsExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportEntity<SchoolParticipantDto>> items)
    {
      Delete(from x in items where x.IsDeleted select x.DtoId);
      foreach (var importItem in from x in items where !x.IsDeleted && !x.IsDeletedPermanently select x)
      {
        SetProess(importItem.Item.Participant);

        var item = GetItem(importItem.Item);

        // IsNew is tested first, so for a new row the current references are never read. For an
        // existing row, Find runs only when the stored id differs: for example, a stored
        // participant 5 with an incoming 5 skips the lookup.
        if (importItem.IsNew || item.Participant.Id != importItem.Item.Participant)
          item.Participant = RbdParticipants.Find(importItem.Item.Participant);
        if (importItem.IsNew || item.School.Id != importItem.Item.School)
          item.School = RbdSchools.Find(importItem.Item.School);        
        item.RegistrationDate = importItem.Item.RegistrationDate;
        
        SaveItem(importItem.IsNew, item);
        importItem.DtoId = importItem.IdInDb = item.Id;
      }
    }
  }
}
