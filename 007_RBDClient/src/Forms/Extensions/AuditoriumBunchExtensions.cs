using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumEntityActions;
using RBD.Client.Domain.Stations.Extensions;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities;

namespace RBD.Client.Forms.Extensions
{
  public static class AuditoriumBunchExtensions
  {
    
    /// <summary>
    /// Преобразует <var>AuditoriumBunchBase</var> к объекту, необходимому для отображения связки в интерфейсе
    /// </summary>
    /// <param name="bunch">Объект <var>AuditoriumBunchBase</var></param>
    /// <returns>Видимый элемент</returns>
    public static IAuditoriumGroupControl ToDisplayEntity(this AuditoriumBunchBase bunch)
    {
      // Dispatches on the runtime type to the typed overloads. Any other subclass yields null, so
      // callers must handle a null result.
      if (bunch is AuditoriumBunch)
        return (bunch as AuditoriumBunch).ToDisplayEntity();
      if (bunch is AuditoriumBunchSingleton)
        return (bunch as AuditoriumBunchSingleton).ToDisplayEntity();

      return null;
    }

    /// <summary>
    /// Преобразует <var>AuditoriumBunch</var> к объекту, необходимому для отображения связки в интерфейсе
    /// </summary>
    /// <param name="bunch">Объект <var>AuditoriumBunch</var></param>
    /// <returns>Видимый элемент</returns>
    public static AuditoriumGroupControlEntity ToDisplayEntity(this AuditoriumBunch bunch)
    {
      var tableFromVoiceAuditories = new List<VoiceAuditoriumControlEntity>();
      foreach (var item in bunch.VoiceAuditoriums)
      {
        VoiceAuditoriumControlEntity visibleObject;
        
        visibleObject = new VoiceAuditoriumControlEntity(item.AuditoriumCode, item.PlaceCountVoice);
        // Occupied places are filled in only for unlocked groups. A locked group shows full
        // capacity, built from PlaceCountVoice alone.
        if (!bunch.IsLock())
        {
          // #6236: В случае заблокированной группы, отображается общая вместимость аудиторий без учета занятых мест
          // #6271: В случае рассадки группы, отображается общая вместимость аудиторий без учета занятых мест

          item.Execute(new VoicePlacesFillViewAuditoriumExecutor(visibleObject));
        }

        tableFromVoiceAuditories.Add(visibleObject);
      }

      // Shown as code followed by capacity, e.g. code 101 with 30 places gives "101 (30)".
      var tableFromWrittenAuditorium = new
      {
        AuditoriumCode = string.Format("{0} ({1})", bunch.WrittenAuditorium.AuditoriumCode, bunch.WrittenAuditorium.PlaceCount)
      };

      var tableFromPreparationAuditorium = new
      {
        AuditoriumCode = string.Format("{0} ({1})", bunch.PreparationAuditorium.AuditoriumCode, bunch.PreparationAuditorium.PlaceCount)
      };

      var controller = new AuditoriumGroupControlEntity
      {
        GroupName = bunch.GetShortGroupName(),
        WrittenAuditoriumCode = tableFromWrittenAuditorium.AuditoriumCode,
        PreparationAuditoriumCode = tableFromPreparationAuditorium.AuditoriumCode,
        VoiceAuditoriums = tableFromVoiceAuditories,
        VoiceAuditoriumsLabel = string.Format("({0})", bunch.VoiceAuditoriums.Sum(x => x.VoiceVolume)),
        AuditroiumGroupVolume = bunch.Volume.ToString(),
        LimitPotential = bunch.LimitPotencial
      };

      return controller;
    }

    /// <summary>
    /// Преобразует <var>AuditoriumBunchSingleton</var> к объекту, необходимому для отображения связки в интерфейсе
    /// </summary>
    /// <param name="bunch">Объект <var>AuditoriumBunchSingleton</var></param>
    /// <returns>Видимый элемент</returns>
    public static AuditoriumGroupSingletonControlEntity ToDisplayEntity(this AuditoriumBunchSingleton bunch)
    {
      // A singleton group carries only its name and its one auditorium code. No capacities are
      // shown.
      var controller = new AuditoriumGroupSingletonControlEntity
      {
        GroupName = bunch.GetShortGroupName(),
        VoiceAuditoriumsLabel = string.Format("{0}", bunch.Auditorium.AuditoriumCode)
      };
      return controller;
    }
  }
}
