/*
 * Links the time zone dictionary during import. Each entity needs a TimeZoneName, and stored
 * RbdcTimeZones entries are converted to DTOs and inserted into the source. The linked items are
 * stored in the shared data source or in this import's source, depending on
 * AllowImportDictionaries.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class TimeZonesLinker : LinkerBase<ImportEntity<TimeZonesDto>, TimeZonesDto, int>
    {
        public TimeZonesLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.TimeZones);
        }

        #region Public

        protected override void Corrections(ImportEntity<TimeZonesDto> entity)
        {
            base.Corrections(entity);
            
            CheckMandatoryField(ref entity, entity.Item.TimeZoneName, "Наименование");
        }

        protected override void AfterLink(HashSet<ImportEntity<TimeZonesDto>> items, bool replace)
        {
            // Items, not the items argument, is stored, and replace has no effect.
            if (!WizardSettings.AllowImportDictionaries)
                DataSourceManager.DataSource.TimeZones = Items.ToList();
            else
                Source.TimeZones = Items.ToList();
        }

        public override void FillExists()
        {
            var timeZones = new HashSet<TimeZonesDto>();
            // The HashSet collapses duplicate DTOs before they are inserted.
            timeZones.UnionWith(RbdcDictionary<RbdcTimeZones>.FindAll().ToDto());
            InsertExistentsInSource(timeZones, false, false);
        }

        #endregion

    }
}
