/*
 * Links imported waves (WavesDto, int keys) to the database. It requires a WaveName on each item
 * and compares incoming items against all waves already stored. Once linking ends, the item list
 * is written to the import source or the shared data source.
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
    public class WavesLinker : LinkerBase<ImportEntity<WavesDto>, WavesDto, int>
    {
        public WavesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.Waves);
        }

        protected override void Corrections(ImportEntity<WavesDto> entity)
        {
            base.Corrections(entity);
            // The base corrections run before this check. The entity goes by ref, so the check may
            // replace it.
            CheckMandatoryField(ref entity, entity.Item.WaveName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<WavesDto>> items, bool replace)
        {
            if (WizardSettings.AllowImportDictionaries)
                Source.Waves = Items.ToList();
            else
                DataSourceManager.DataSource.Waves = Items.ToList();
        }

        public override void FillExists()
        {
            var existsDictionary = new HashSet<WavesDto>();
            // All stored waves are loaded and deduplicated by DTO equality, then inserted into the
            // source with both flags false.
            existsDictionary.UnionWith(DatWaves.FindAll().ToDto());

            InsertExistentsInSource(existsDictionary, false, false);
        }
    }
}
