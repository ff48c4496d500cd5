/*
 * Applies lock corrections to school exam participations instead of validating fields, and only
 * for imports that are not client, exchange or downward imports.
 */
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    public class ParticipantExamOnSchoolFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            // All three conditions must hold; otherwise the data source is left unchanged and Name
            // still reports the full count.
            if (WizardSettings.Sender != ImportSenderType.ClientImport && WizardSettings.Sender != ImportSenderType.Exchange && !WizardSettings.IsDownImport)
                LocksCorrector.ApplyParticipantsExamsOnSchoolLocks(DataSourceManager.DataSource);
        }

        public override string Name
        {
            get
            {
                return string.Format("Зачеты (Кол-во: {0})",
                                     DataSourceManager.DataSource.ParticipantsExamsOnSchool.Count);
            }
        }
    }
}
