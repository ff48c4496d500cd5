/*
 * For an ImportFst import, clears the role code of CSV-sourced station workers whose position is
 * Assistant, unless DatExams reports the exam as a voice exam. Rows with another position or an
 * already null role code keep their values.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    public static class StationWorkerOnExamCorrectors
    {
        public static void CorrectSWorkerRoleCode(this ImportDataSource dataSource)
        {
            if (WizardSettings.Sender != ImportSenderType.ImportFst)
                return;

            // The item stores its position as an int, so the enum is cast for the comparison.
            // Voice-exam assistants keep their role code.
            dataSource.StationWorkerOnExam
                .Where(x => x.ImportSource.SourceType == SourceType.CVS &&
                            x.Item.WorkerPositionCode == (int)WorkerPositionCode.Assistant 
                            && x.Item.SWorkerRoleCode != null
                            && !DatExams.IsVoiceExam(x.Item.Exam))
                .Do(x => x.Item.SWorkerRoleCode = null);
        }

        /// <summary>
        /// Resolved through the wizard manager on every access.
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }
    }
}
