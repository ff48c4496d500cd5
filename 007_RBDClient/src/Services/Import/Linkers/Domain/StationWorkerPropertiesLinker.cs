using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Certificates;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Links the package's worker properties to the stored ones, as the station properties are linked.
    /// </summary>
    public class StationWorkerPropertiesLinker : LinkerBase<ImportEntity<StationWorkerPropertyDto>, StationWorkerPropertyDto, Guid>
    {
        public StationWorkerPropertiesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.StationWorkerProperties);
        }

        protected override void LinkItem(ImportEntity<StationWorkerPropertyDto> entity)
        {
            TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(HashSet<ImportEntity<StationWorkerPropertyDto>> items, bool replace)
        {
            if (replace)
                Source.StationWorkerProperties = Items.ToList();
        }

        public override void FillExists()
        {
            // The stored records of the workers the package carries (and of those its records
            // name); stored records the package no longer has are marked deleted.
            var ownerIds = new HashSet<Guid>(Source.StationWorkers.Where(c => !c.Forced).Select(c => c.DtoId));
            ownerIds.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.StationWorker));
            ownerIds.Remove(Guid.Empty);

            var founds = new HashSet<StationWorkerPropertyDto>();
            founds.UnionWith(RbdStationWorkerProperties.FindDtoAllByWorkerWithoutNeedCertificate(ownerIds));
            InsertExistentsInSource(founds, true);
        }
    }
}
