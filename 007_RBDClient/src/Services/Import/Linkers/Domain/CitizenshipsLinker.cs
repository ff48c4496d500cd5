/*
 * Links imported citizenship DTOs. The constructor loads the source's citizenships into the
 * linker. Each entity's name is passed to the mandatory-field check. After linking, the linker's
 * Items replace the citizenship list on this linker's source when dictionary import is allowed,
 * and otherwise on the data source manager's current source. FillExists converts every stored
 * citizenship to a DTO and inserts those into the source.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using System.Collections.Generic;
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Класс обработки линковки гражданств
    /// </summary>
    public class CitizenshipsLinker : LinkerBase<ImportEntity<CitizenshipDto>, CitizenshipDto, int>
    {
        #region constructos

        public CitizenshipsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.Citizenships);
        }

        #endregion

        protected override void Corrections(ImportEntity<CitizenshipDto> entity)
        {
            CheckMandatoryField(ref entity, entity.Item.CitizenshipName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<CitizenshipDto>> items, bool replace)
        {
            if (WizardSettings.AllowImportDictionaries)
                Source.Citizenships = Items.ToList();
            else
                DataSourceManager.DataSource.Citizenships = Items.ToList();
        }

        public override void FillExists()
        {
            var existingItems = new HashSet<CitizenshipDto>();
        
            existingItems.UnionWith(RbdcCitizenship.FindAll().ToDto());

            InsertExistentsInSource(existingItems, false, false);
        }
    }
}
