/*
 * Links imported station worker accreditations to stored records, station workers and governments.
 * Each item attaches a stored record, subscribes its ProcessParents handler to each bound worker's
 * OnProcessParents event, and resolves a government id into its DTO. A resolved government is
 * copied onto every item with that id, and an unresolved id is cleared on all of them. FillExists
 * collects the station workers still needing stored accreditations and inserts those records into
 * the source. AfterLink replaces the source list only when asked to.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class StationWorkersAccreditationsLinker : LinkerBase<ImportEntity<StationWorkersAccreditationDto>, StationWorkersAccreditationDto, Guid>
    {
        #region Fields

        /// <summary>
        /// Passed by reference to every government lookup, so the set lives across all items linked
        /// by this instance.
        /// </summary>
        private HashSet<Guid> _governmentsIds = new HashSet<Guid>();

        #endregion

        #region Constructors

        public StationWorkersAccreditationsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.StationWorkersAccreditations);
        }

        #endregion

        protected override void LinkItem(ImportEntity<StationWorkersAccreditationDto> entity)
        {
            TryToAttachDbItem(ref entity);
            BindStationWorkers(entity,
                                entity.Item,
                                (item, worker) => { worker.OnProcessParents += item.ProcessParents; });

            // Runs only for an id with no resolved DTO. Because the outcome is applied to all
            // matching items, later items sharing the id skip the lookup. For example, with three
            // accreditations for government G, the first one triggers the lookup. Either all three
            // receive its DTO, or all three lose the id.
            if (entity.Item.GovernmentDto == null && entity.Item.Government != null)
            {
                var governmentId = entity.Item.Government.Value;
                var parent = TryFindGovernment(ref entity, ref _governmentsIds, governmentId, true);
                if (parent != null)
                    foreach (var item in Items.Where(c => c.Item.Government == governmentId))
                        item.Item.GovernmentDto = parent.Item;
                else
                    foreach (var item in Items.Where(c => c.Item.Government == governmentId))
                        item.Item.Government = null;
            }
        }

        protected override void AfterLink(HashSet<ImportEntity<StationWorkersAccreditationDto>> items, bool replace)
        {
            if (replace)
                Source.StationWorkersAccreditations = items.ToList();
        }

        public override void FillExists()
        {
            // These are workers that already have a linked accreditation. Their stored
            // accreditations are not fetched again.
            var linkedIds = new HashSet<Guid>();
            linkedIds.UnionWith(Source.StationWorkersAccreditations.Where(c => c.Linked).Select(c => c.Item.StationWorker));

            var allStationWorkerIds = new HashSet<Guid>();
            // A worker is skipped if it is forced or already has a linked accreditation. Unlinked,
            // unforced subjects and accreditations add their workers too.
            allStationWorkerIds.UnionWith(
                Source.StationWorkers.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.DtoId));
            allStationWorkerIds.UnionWith(Source.StationWorkersSubjects.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.StationWorker));

            allStationWorkerIds.UnionWith(Source.StationWorkersAccreditations.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.StationWorker));

            var items = RbdStationWorkersAccreditation.FindDtoAllByStationWorkers(allStationWorkerIds);

            ExistsItems.UnionWith(items);
            // The workers export setting is passed through as the insertion flag.
            InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportWorkers);
        }
    }
}
