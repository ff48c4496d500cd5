/*
 * Validates the data source's current-region records, passing only those accepted by
 * ActiveImportEntityFilter to the validator, and exposes a display name carrying the record count.
 */
using System;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    public class CurrentRegionFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            ValidateExtension.Validate(DataSourceManager.DataSource.CurrentRegions.Where(ActiveImportEntityFilter));
        }

        public override string Name
        {
            // The count covers every current region, including ones the filter excludes from
            // Check.
            get { return String.Format("РЦОИ (Кол-во: {0})", DataSourceManager.DataSource.CurrentRegions.Count); }
        }
    }
}
