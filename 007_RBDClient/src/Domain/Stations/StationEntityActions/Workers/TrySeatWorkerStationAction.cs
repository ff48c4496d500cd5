/*
 * Assigns station workers to required positions greedily, in list order. For each requirement the
 * selector picks from the remaining pool. A chosen worker is seated and removed from the pool, so
 * no worker fills two requirements. A requirement with no match is left without a worker.
 */
using System.Collections.Generic;

using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
  public class TrySeatWorkerStationAction: IStationAction
  {
    private readonly List<WorkerRequiredEntity> _workersRequired;

    public TrySeatWorkerStationAction(IEnumerable<WorkerRequiredEntity> workersRequired)
    {
      _workersRequired = new List<WorkerRequiredEntity>(workersRequired);
    }

    public void Execute(StationEntity station)
    {
      // This is a copy, so removing chosen workers does not change station.Workers.
      var workersAvalible = new List<WorkerEntitySeating>(station.Workers);
      WorkerSelectorBase selector = new WorkerSelectorOrginizer().AddSelector(new WorkerSelectorSimple()); 

      foreach (var workerRequired in _workersRequired)
      {
        var worker = selector.GetWorker(workersAvalible, workerRequired);
      
        if(worker != null)
        {
          workerRequired.WorkerSeat(worker);
          
          workersAvalible.Remove(worker);
        }
      }
    }
  }
}
