/*
 * Links education-kind dictionary entries, keyed by int, for import. The constructor hands
 * source.EducationKinds to the base linker. Corrections adds a mandatory-name check after the base
 * corrections. AfterLink stores the linker's items in the import source or in the global data
 * source, depending on whether importing dictionaries is allowed. FillExists loads all database
 * entries as existing items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using WDto = TORNETOR.Client.Dto.EducationKindsDto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class EducationKindsLinker : LinkerBase<ImportEntity<WDto>, WDto, int>
    {

        public EducationKindsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base (source, group,fillExists)
        {
            LinkerFill(source.EducationKinds);
        }

        protected override void Corrections(ImportEntity<WDto> entity)
        {
            // The base corrections run first; the mandatory check then receives the entity by ref
            // together with its EduKindName value and the label "Наименование".
            base.Corrections(entity);
            CheckMandatoryField(ref entity, entity.Item.EduKindName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<WDto>> items, bool replace)
        {
            // The replace argument is not used here, so the result is always written to one of the
            // two data sources.
            if (WizardSettings.AllowImportDictionaries)
                Source.EducationKinds = Items.ToList();
            else
                DataSourceManager.DataSource.EducationKinds = Items.ToList();
        }

        public override void FillExists()
        {

            var queryItems = new HashSet<WDto>();
            queryItems.UnionWith(RbdcDictionary<RbdcEducationKinds>.FindAll().ToList().ToDto());
            // Both flags are passed as false, the same as for the other dictionary linkers.
            InsertExistentsInSource(queryItems, false, false);
        }
    }
}
