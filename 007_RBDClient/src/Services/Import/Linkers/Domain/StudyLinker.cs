/*
 * Links imported study records (StudyDto, int keys) to database entries. The constructor fills the
 * linker from source.Study, and Corrections requires each item to have a Name. FillExists loads
 * every stored study so matches can be made. After linking, the items go to either this import's
 * source or the shared data source.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class StudyLinker : LinkerBase<ImportEntity<StudyDto>, StudyDto, int>
    {
        public StudyLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            // Filling runs inside the constructor, so a linker made by
            // ImportDataAttribute.CreateLinker (which passes data, group and true) is populated as
            // soon as it exists.
            LinkerFill(source.Study);
        }

        protected override void Corrections(ImportEntity<StudyDto> entity)
        {
            base.Corrections(entity);
            CheckMandatoryField(ref entity, entity.Item.Name, "Наименование");   
        }

        protected override void AfterLink(HashSet<ImportEntity<StudyDto>> items, bool replace)
        {
            if (WizardSettings.AllowImportDictionaries)
                Source.Study = Items.ToList();
            else
                DataSourceManager.DataSource.Study = Items.ToList();
        }

        public override void FillExists()
        {
            var existsDictionary = new HashSet<StudyDto>();
            existsDictionary.UnionWith(RbdcStudy.FindAll().ToDto());

            InsertExistentsInSource(existsDictionary, false, false);
        }
    }
}
