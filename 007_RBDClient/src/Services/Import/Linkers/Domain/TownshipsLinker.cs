/*
 * Links imported townships (TownshipsDto, int keys) to database records. The constructor fills
 * from source.Townships, and each entity must have a TownshipName after the base corrections.
 * FillExists reads all stored townships for matching. AfterLink publishes the result as a new
 * list.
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
    public class TownshipsLinker : LinkerBase<ImportEntity<TownshipsDto>, TownshipsDto, int>
    {
        public TownshipsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.Townships);
        }

        protected override void Corrections(ImportEntity<TownshipsDto> entity)
        {
            base.Corrections(entity);
            CheckMandatoryField(ref entity, entity.Item.TownshipName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<TownshipsDto>> items, bool replace)
        {
            // When AllowImportDictionaries is true, the list goes to this import's Source;
            // otherwise it goes to the global DataSourceManager.DataSource. Both branches store a
            // fresh ToList copy of Items.
            if (WizardSettings.AllowImportDictionaries)
                Source.Townships = Items.ToList();
            else
                DataSourceManager.DataSource.Townships = Items.ToList();
        }

        public override void FillExists()
        {
            var existsDictionary = new HashSet<TownshipsDto>();
            existsDictionary.UnionWith(RbdTownships.FindAll().ToDto());

            InsertExistentsInSource(existsDictionary, false, false);
        }
    }
}
