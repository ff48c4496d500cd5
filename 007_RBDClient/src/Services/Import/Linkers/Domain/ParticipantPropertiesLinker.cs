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
    /// Links the package's participant properties to the stored ones, as the station properties are linked.
    /// </summary>
    public class ParticipantPropertiesLinker : LinkerBase<ImportEntity<ParticipantPropertiesDto>, ParticipantPropertiesDto, Guid>
    {
        public ParticipantPropertiesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.ParticipantProperties);
        }

        protected override void LinkItem(ImportEntity<ParticipantPropertiesDto> entity)
        {
            TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(HashSet<ImportEntity<ParticipantPropertiesDto>> items, bool replace)
        {
            if (replace)
                Source.ParticipantProperties = Items.ToList();
        }

        public override void FillExists()
        {
            // The stored records of the participants the package carries (and of those its records
            // name); stored records the package no longer has are marked deleted.
            var ownerIds = new HashSet<Guid>(Source.Participants.Where(c => !c.Forced).Select(c => c.DtoId));
            ownerIds.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Participant));
            ownerIds.Remove(Guid.Empty);

            var founds = new HashSet<ParticipantPropertiesDto>();
            founds.UnionWith(RbdParticipantProperties.FindDtoAllByParticipants(ownerIds));
            InsertExistentsInSource(founds, true);
        }
    }
}
