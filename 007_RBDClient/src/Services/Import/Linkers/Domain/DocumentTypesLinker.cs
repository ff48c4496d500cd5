/*
 * Links document-type dictionary entries, keyed by int, for import. The constructor hands
 * source.DocumentTypes to the base linker, and LinkItem only tries to attach each entry to its
 * database item. AfterLink writes the linker's items back to the import source or to the global
 * data source, depending on whether importing dictionaries is allowed. FillExists adds every
 * database dictionary entry as an existing item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using WDto = TORNETOR.Client.Dto.DocumentTypesDto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class DocumentTypesLinker : LinkerBase<ImportEntity<WDto>, WDto, int>
    {
        public DocumentTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.DocumentTypes);
        }

        protected override void LinkItem(ImportEntity<WDto> entity)
        {
            TryToAttachDbItem(ref entity);          
        }

        protected override void AfterLink(HashSet<ImportEntity<WDto>> items, bool replace)
        {
            // The replace argument and the items parameter are not used here; the linker's own
            // Items are written back every time.
            if (WizardSettings.AllowImportDictionaries)
                Source.DocumentTypes = Items.ToList();
            else
                DataSourceManager.DataSource.DocumentTypes = Items.ToList();
        }

        public override void FillExists()
        {

            var queryItems = new HashSet<WDto>();
            // The database entries are turned into a list before conversion to DTOs, and the
            // HashSet drops equal DTOs.
            queryItems.UnionWith(RbdcDictionary<RbdcDocumentTypes>.FindAll().ToList().ToDto());
            InsertExistentsInSource(queryItems, false, false);
        }
    }
}
