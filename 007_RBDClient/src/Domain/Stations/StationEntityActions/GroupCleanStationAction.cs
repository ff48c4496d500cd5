/*
 * Removes the appointments of the given exam ids from every bunch in a station. It does this by
 * running one AppointmentClearBunchAction on each bunch in turn. The bunches themselves stay in
 * the station's collection.
 */
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;
using RBD.Client.Domain.Stations.AuditoriumBunches.VoiceAuditoriumSelectors;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.Extensions;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
  public class GroupCleanStationAction : IStationAction
  {
    private readonly int[] _examGlobalIds;
    public GroupCleanStationAction(int[] examGlobalIds)
    {
      _examGlobalIds = examGlobalIds;
    }

    public void Execute(StationEntity station)
    {
      foreach (var bunch in station.AuditroiumBunches)
      {
        bunch.Execute(new AppointmentClearBunchAction(_examGlobalIds));
      }
    }
  }
}
