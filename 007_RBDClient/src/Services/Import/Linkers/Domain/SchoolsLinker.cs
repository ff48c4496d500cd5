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
    /// Links the package's schools to the stored ones (as the governments and areas are linked) and
    /// brings in the stored schools that the package's records point at but the package lacks.
    /// </summary>
    public class SchoolsLinker : LinkerBase<ImportSchoolEntity, SchoolsDto, Guid>
    {
        public SchoolsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.Schools);
        }

        protected override void LinkItem(ImportSchoolEntity entity)
        {
            entity.IsDeleted = entity.Item.DeleteType != DeleteType.None;
            TryToAttachDbItem(ref entity);

            TryHideDeleted(ref entity, entity.DbItem != null && entity.DbItem.DeleteType != DeleteType.None);

            BindGovernment(entity, entity.Item, (item, government) => { });
        }

        protected override void AfterLink(HashSet<ImportSchoolEntity> items, bool replace)
        {
            if (replace)
                Source.Schools = Items.ToList();
        }

        public override void FillExists()
        {
            var importIds = new HashSet<Guid>(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.DtoId));
            ExistsItems.UnionWith(RbdSchools.FindAllByIds(importIds).ToDto());

            // Schools the package's participants, stations, workers and experts refer to must
            // exist even if the package does not carry them.
            var referencedIds = new HashSet<Guid>();
            referencedIds.UnionWith(Source.Participants.Select(c => c.Item.SchoolRegistration));
            referencedIds.UnionWith(Source.SchoolParticipants.Select(c => c.Item.School));
            referencedIds.UnionWith(Source.Stations.Where(c => c.Item.School.HasValue).Select(c => c.Item.School.Value));
            referencedIds.UnionWith(Source.StationWorkers.Where(c => c.Item.School.HasValue).Select(c => c.Item.School.Value));
            referencedIds.UnionWith(Source.Experts.Where(c => c.Item.School.HasValue).Select(c => c.Item.School.Value));
            referencedIds.Remove(Guid.Empty);
            referencedIds.ExceptWith(Items.Select(c => c.DtoId));

            if (referencedIds.Count > 0)
            {
                var items = new HashSet<SchoolsDto>();
                items.UnionWith(RbdSchools.FindAllByIds(referencedIds).ToDto());
                InsertExistentsInSource(items, false, true);
            }
        }
    }
}
