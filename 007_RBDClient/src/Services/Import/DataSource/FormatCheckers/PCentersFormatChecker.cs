/*
 * Validates the active PCenters entries from the shared data source and checks their codes for
 * uniqueness; Name shows the count of all entries, filtered or not.
 */
using System.Linq;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    public class PCentersFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            var items = DataSourceManager.DataSource.PCenters
                .Where(ActiveImportEntityFilter)
                .Validate()
                .ToArray();

            // With no active entries, the code check is skipped.
            if (items.Any())
            {
                items.CheckCodeNonUnique();
            }
        }

        public override string Name => $"ППОИ (Кол-во: {DataSourceManager.DataSource.PCenters.Count})";
    }
}
