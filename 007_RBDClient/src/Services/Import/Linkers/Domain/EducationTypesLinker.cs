/*
 * Links education-type dictionary entries, keyed by int, for import. The constructor hands
 * source.EducationTypes to the base linker, and Corrections adds a mandatory check on EduTypeName
 * after the base corrections. AfterLink writes the linker's items back to the import source when
 * importing dictionaries is allowed, and to the global data source otherwise. FillExists fills the
 * existing items from every database entry.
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

using WDto = TORNETOR.Client.Dto.EducationTypesDto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class  EducationTypesLinker : LinkerBase<ImportEntity<WDto>, WDto, int>
    {
        #region Конструкторы

        public EducationTypesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group,fillExists)
        {
            LinkerFill(source.EducationTypes);
        }

        #endregion

        #region Прототипы производных функций

        protected override void Corrections(ImportEntity<WDto> entity)
        {
            // The base corrections run before the name check, so the check sees the entity after
            // the base step has run.
            base.Corrections(entity);
            CheckMandatoryField(ref entity, entity.Item.EduTypeName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<WDto>> items, bool replace)
        {
            // Items, not the items argument, is written back, and replace has no effect.
            if (WizardSettings.AllowImportDictionaries)
                Source.EducationTypes = Items.ToList();
            else
                DataSourceManager.DataSource.EducationTypes = Items.ToList();
        }

        public override void FillExists()
        {

            var queryItems = new HashSet<WDto> ();
            // All dictionary rows are read, listed and converted to DTOs; the HashSet keeps only
            // one of any equal DTOs.
            queryItems.UnionWith(RbdcDictionary<RbdcEducationTypes>.FindAll().ToList().ToDto());
            InsertExistentsInSource(queryItems, false, false);
        }

        #endregion
    }
}
