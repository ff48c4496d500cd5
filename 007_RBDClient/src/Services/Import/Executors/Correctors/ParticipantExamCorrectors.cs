/*
 * For an ImportFst import, resets the exam format code to Unknown on participant-exam rows
 * imported from CSV, except on exams that DatExams reports as GVE exams. Rows that are already
 * Unknown are not matched. Other senders and non-CSV sources are left as they are.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;


namespace RBD.Client.Services.Import.Executors.Correctors
{
    public static class ParticipantExamCorrectors
    {
        public static void CorrectParticipantExamFormatCode(this ImportDataSource dataSource)
        {
            if (WizardSettings.Sender != ImportSenderType.ImportFst)
                return;

            // ToList takes a snapshot of the matching rows before the loop writes to them.
            foreach (ImportEntity<ParticipantsExamsDto> item in
                dataSource
                    .ParticipantsExams
                    .Where(
                        x =>
                        x.ImportSource.SourceType == SourceType.CVS &&
                        x.Item.ExamFormatCode != ExamFormatCode.Unknown
                        && !DatExams.IsGveExam(x.Item.Exam)).ToList())
            {
                item.Item.ExamFormatCode = ExamFormatCode.Unknown;
            }
        }

        /// <summary>
        /// Resolved through the wizard manager on every access; only the Sender value is read here.
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }
    }
}
