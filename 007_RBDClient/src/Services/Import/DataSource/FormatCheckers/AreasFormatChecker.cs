/*
 * Validates the active area records of the import data source and reports areas that share a code.
 * For senders other than Fai and Unknown it then applies area locks to the whole data source. Name
 * shows the count of all areas, not only the active ones.
 */
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;


namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
	public class AreasFormatChecker : FormatCheckerBase
	{
		public override void Check()
		{
			// ToArray evaluates the filtered and validated sequence once, before the
			// code-uniqueness check runs on it.
			var areas = DataSourceManager.DataSource.Areas.Where(ActiveImportEntityFilter).Validate().ToArray();
			areas.CheckCodeNonUnique();

			// Fai and Unknown senders skip the lock step.
			if (WizardSettings.Sender != ImportSenderType.Fai && WizardSettings.Sender != ImportSenderType.Unknown)
			{
				LocksCorrector.ApplyAreasLocks(DataSourceManager.DataSource);
			}
		}

		public override string Name { get { return string.Format("АТЕ (Кол-во: {0})", DataSourceManager.DataSource.Areas.Count); } }
	}
}
