/*
 * Links imported scheme versions, keyed by decimal, to existing database rows. It publishes the
 * result either to the import source or to the shared data source. FillExists loads every scheme
 * version from the database.
 */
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
    public class SchemeVersionsLinker : LinkerBase<ImportEntity<SchemeVersionsDto>, SchemeVersionsDto, decimal>
    {
        public SchemeVersionsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.SchemeVersions);
        }

        /// <summary>
        /// Linking only attaches a matching database item. Unlike PlacesLinker, this linker assigns
        /// no new id and resolves no references.
        /// </summary>
        protected override void LinkItem(ImportEntity<SchemeVersionsDto> entity)
        {
            TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(System.Collections.Generic.HashSet<ImportEntity<SchemeVersionsDto>> items, bool replace)
        {
            // The choice of target follows AllowImportDictionaries, the same rule RegionsLinker
            // uses.
            if (WizardSettings.AllowImportDictionaries)
                Source.SchemeVersions = Items.ToList();
            else
                DataSourceManager.DataSource.SchemeVersions = Items.ToList();
        }

        public override void FillExists()
        {
            var exists = new System.Collections.Generic.HashSet<SchemeVersionsDto>();
            // The HashSet drops any duplicate DTOs before they are inserted.
            exists.UnionWith(DatSchemeVersions.FindAll().ToDto());
            InsertExistentsInSource(exists);
        }
    }
}
