/*
 * Matches the package's exam-point workers with stored ones by id and pulls in stored workers that
 * other records in the package point at. Each entity is marked deleted from its own delete type,
 * attached to a stored record, then checked against that record's delete type. FillExists first
 * adds stored records for unmatched ids, then the referenced workers the package lacks, and
 * AfterLink writes the linked set back when asked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Links the package's exam point workers to the stored ones and brings in the stored workers
    /// that the package's places, exams and worker records point at but the package lacks.
    /// </summary>
    public class StationWorkersLinker : LinkerBase<ImportStationWorkerEntity, StationWorkersDto, Guid>
    {
        public StationWorkersLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.StationWorkers);
        }

        protected override void LinkItem(ImportStationWorkerEntity entity)
        {
            // A package record with any delete type other than None counts as deleted.
            entity.IsDeleted = entity.Item.DeleteType != DeleteType.None;
            TryToAttachDbItem(ref entity);

            // The condition is true only when a stored record was found and that stored record is
            // itself deleted; no stored match gives false.
            TryHideDeleted(ref entity, entity.DbItem != null && entity.DbItem.DeleteType != DeleteType.None);
        }

        protected override void AfterLink(HashSet<ImportStationWorkerEntity> items, bool replace)
        {
            if (replace)
                Source.StationWorkers = Items.ToList();
        }

        public override void FillExists()
        {
            var importIds = new HashSet<Guid>(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.DtoId));
            ExistsItems.UnionWith(RbdStationWorkers.FindAll(importIds.ToArray()).ToDto());

            // Collects every worker named by station assignments, exam assignments, subjects and
            // accreditations; for example, a worker id that appears only in StationWorkerOnExam
            // still ends up here.
            var referencedIds = new HashSet<Guid>();
            referencedIds.UnionWith(Source.StationWorkerOnStation.Select(c => c.Item.StationWorker));
            referencedIds.UnionWith(Source.StationWorkerOnExam.Select(c => c.Item.StationWorker));
            referencedIds.UnionWith(Source.StationWorkersSubjects.Select(c => c.Item.StationWorker));
            referencedIds.UnionWith(Source.StationWorkersAccreditations.Select(c => c.Item.StationWorker));
            // Empty ids are dropped, and so are workers the package already carries, so only
            // workers from outside the package are looked up.
            referencedIds.Remove(Guid.Empty);
            referencedIds.ExceptWith(Items.Select(c => c.DtoId));

            // With nothing referenced from outside, the database call is skipped; otherwise the
            // found workers are inserted with the flags false and true.
            if (referencedIds.Count > 0)
            {
                var items = new HashSet<StationWorkersDto>();
                items.UnionWith(RbdStationWorkers.FindAll(referencedIds.ToArray()).ToDto());
                InsertExistentsInSource(items, false, true);
            }
        }
    }
}
