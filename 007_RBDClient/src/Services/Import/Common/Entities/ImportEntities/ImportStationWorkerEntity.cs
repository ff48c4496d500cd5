/*
 * Wraps a StationWorkersDto for import, with caller-set flags for a missing spec, changed personal
 * data and deletion while planned. Its critical state does not use the base rule: only a broken or
 * deleted worker that is not hidden counts.
 */
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Common.Entities.ImportEntities
{
    public class ImportStationWorkerEntity : ImportEntity<StationWorkersDto>, IDuplicated, IImportEntity
    {
        public ImportStationWorkerEntity()
        {
        }

        public ImportStationWorkerEntity(StationWorkersDto item) : base(item)
        {
        }

        public bool WorkerWithoutSpec { get; set; }

        public bool WorkerWithChangedPersData { get; set; }

        public bool DeletedPlannedInPPE { get; set; }

        public override bool HasCrytical
        {
            get
            {
                return !IsHidden && (IsBroken || IsDeleted);
            }
        }
    }
}
