/*
 * Returns the station's worker requirements still flagged IsRequired. It runs
 * SeatWorkersStationCollect with the stored exam ids and bunches, then filters the result.
 */
using System.Collections.Generic;
using System.Linq;

using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
  public class WorkersDeficitStationCollect : IStationCollect<IEnumerable<WorkerRequiredEntity>>
  {
    private readonly int[] _examGlobalIds;
    private readonly List<AuditoriumBunchBase> _bunches;

    public WorkersDeficitStationCollect(int[] examGlobalIds, IEnumerable<AuditoriumBunchBase> bunches)
    {
      _examGlobalIds = examGlobalIds;
      // The bunches are copied at construction, so later changes to the caller's sequence do not
      // affect this collect.
      _bunches = new List<AuditoriumBunchBase>(bunches);
    }

    public IEnumerable<WorkerRequiredEntity> Collect(StationEntity station)
    {
      // Where is lazy, so the filter runs each time the result is enumerated.
      return station.Collect(new SeatWorkersStationCollect(_examGlobalIds, _bunches))
        .Where(x => x.IsRequired);
    }
  }
}
