/*
 * Links imported code ranges with those already stored. The constructor feeds the source's code
 * ranges into the base linker. FillExists looks up stored records by the imported DTO ids and
 * merges them into the source. AfterLink writes the linked set back to the source only when
 * replacing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Линковка диапазонов кодов.
    /// </summary>
    public class CodeRangesLinker : LinkerBase<ImportEntity<CodeRangesDto>, CodeRangesDto, Guid>
    {
        public CodeRangesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.CodeRanges);
        }

        protected override void AfterLink(HashSet<ImportEntity<CodeRangesDto>> items, bool replace)
        {
            if (replace)
            {
                Source.CodeRanges = items.ToList();
            }
        }

        public override void FillExists()
        {
            // The hash set drops duplicate ids before the database lookup.
            var ids = new HashSet<Guid>();
            ids.UnionWith(Source.CodeRanges.Select(c => c.Item.DtoID));
            var exists = RbdCodeRanges.FindDtoByIds(ids);
            ExistsItems.UnionWith(exists);
            InsertExistentsInSource(ExistsItems, false);
        }
    }
}
