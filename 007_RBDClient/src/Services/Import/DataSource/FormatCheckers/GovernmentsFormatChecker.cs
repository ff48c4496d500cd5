/*
 * Checks municipal government records from the data source. Active entries are filtered and
 * validated, their codes are checked for uniqueness when any remain, and government locks are
 * applied unless the sender is Krmo or Fzpo.
 */
using System.Linq;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    public class GovernmentsFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            var items = DataSourceManager.DataSource.Governments
                .Where(ActiveImportEntityFilter)
                .Validate()
                .ToArray();

            if (items.Any())
            {
                items.CheckCodeNonUnique();
            }

            // The lock step runs even when no active items remain, since it does not use the
            // filtered array.
            if (FormatCheckerBase.WizardSettings.Sender != ImportSenderType.Krmo
                && FormatCheckerBase.WizardSettings.Sender != ImportSenderType.Fzpo)
            {
                LocksCorrector.ApplyGovernmentsLocks(DataSourceManager.DataSource);
            }
        }

        public override string Name => $"МСУ (Кол-во: {DataSourceManager.DataSource.Governments.Count})";
    }
}
