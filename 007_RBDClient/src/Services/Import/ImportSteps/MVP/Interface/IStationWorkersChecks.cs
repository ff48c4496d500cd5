/*
 * Eleven nullable flags for station workers. Only WorkerWithoutSpec and WorkerWithChangedPersData
 * match ImportObjectCategory names exactly, and the names mix Worker and StationWorker prefixes,
 * so search for both when changing a category.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IStationWorkersChecks
    {
        bool? WorkerDeleted { get; set; }
        bool? WorkerWithoutSpec { get; set; }
        bool? WorkerWithChangedPersData { get; set; }
        bool? StationWorkerCryticalFormat { get; set; }
        bool? StationWorkerNew { get; set; }
        bool? WorkerChanged { get; set; }
        bool? StationWorkerObsolete { get; set; }
        bool? WorkerCodeChanged { get; set; }
        bool? WorkerCodeNonUnique { get; set; }
        bool? DeletedWorkerPlannedInPPE { get; set; }
        bool? WorkerCryticalPlanningChanges { get; set; }
    }
}
