/*
 * Clears the given exams' appointments from every bunch, then removes all bunches from the
 * station.
 */
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
  public class RemoveAllBunchesStationAction : IStationAction
  {
    private readonly int[] _examGlobalIds;
    public RemoveAllBunchesStationAction(int[] examGlobalIds)
    {
      _examGlobalIds = examGlobalIds;
    }

    public void Execute(StationEntity station)
    {
      // Cleaning has to run before Clear, because once the list is empty there are no bunches left
      // to clean.
      station.Execute(new GroupCleanStationAction(_examGlobalIds));
      station.AuditroiumBunches.Clear();
    }
  }
}
