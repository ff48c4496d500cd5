/*
 * Imports participant–subject links. Rows marked deleted are first passed by DtoId to Delete. Each
 * remaining live row is then linked to its subject and participant through Find and saved. Its new
 * database id is written back into both DtoId and IdInDb.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;


namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
  /// <summary>
  /// Импортер участников и предметов
  /// </summary>
  public class ParticipantsSubjectsFbExecute : ParticipantsSubjectsExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportEntity<ParticipantsSubjectDto>> items)
    {
      // Rows flagged IsDeletedByParent are left out of this call, and because they are also
      // IsDeleted, the loop's filter skips them too.
      Delete(from x in items where x.IsDeleted && !x.IsDeletedByParent select x.DtoId);
      foreach (var importItem in from x in items where !x.IsDeleted && !x.IsDeletedPermanently select x)
      {
        SetProess(importItem.Item.Participant);

        var item = GetItem(importItem.Item);
        item.Subject = DatSubjects.Find(importItem.Item.SubjectCode);
        item.Participant = RbdParticipants.Find(importItem.Item.Participant);
        SaveItem(importItem.IsNew, item);
        importItem.DtoId = importItem.IdInDb = item.Id;
      }
    }
  }
}
