/*
 * Matches the package's regional-centre address records with stored ones by id. The constructor
 * hands the source list to the base class, and each entity is only attached to a stored record.
 * FillExists adds stored records for the ids still unmatched, and AfterLink writes the linked set
 * back into the source when asked to replace it.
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
    /// Links the package's addresses of the regional centre to the stored ones (the address itself is bound by the base linker).
    /// </summary>
    public class CurrentRegionAddressLinker : LinkerBase<ImportEntity<CurrentRegionAddressDto>, CurrentRegionAddressDto, Guid>
    {
        public CurrentRegionAddressLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.CurrentRegionAddress);
        }

        protected override void LinkItem(ImportEntity<CurrentRegionAddressDto> entity)
        {
            TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(HashSet<ImportEntity<CurrentRegionAddressDto>> items, bool replace)
        {
            if (replace)
                Source.CurrentRegionAddress = Items.ToList();
        }

        public override void FillExists()
        {
            // Only entities that are neither forced nor already linked need a stored counterpart,
            // and their own ids are the keys looked up.
            var importIds = new HashSet<Guid>(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.DtoId));
            // With no such ids the database call is skipped and ExistsItems stays as it was.
            if (importIds.Count > 0)
                ExistsItems.UnionWith(RbdCurrentRegionAddress.FindAll(importIds.ToArray()).ToDto());
        }
    }
}
