/*
 * For an ImportFst import, resets the exam format code to Unknown on station-exam-auditory rows
 * imported from CSV, except on GVE exams as reported by DatExams. Rows already Unknown are not
 * matched, and other senders or non-CSV rows are left unchanged.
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
    public static class StationExamAuditoryCorrectors
    {
        public static void CorrectAuditoryExamFormatCode(this ImportDataSource dataSource)
        {
            if (WizardSettings.Sender != ImportSenderType.ImportFst)
                return;

            // The matching rows are copied to a list before the loop assigns to them.
            foreach (ImportEntity<StationExamAuditoryDto> item in
                dataSource
                    .StationExamAuditory
                    .Where(x=> 
                                x.ImportSource.SourceType==SourceType.CVS&&
                                x.Item.ExamFormatCode!=ExamFormatCode.Unknown
                                && !DatExams.IsGveExam(x.Item.Exam)).ToList())
            {
                item.Item.ExamFormatCode = ExamFormatCode.Unknown;
            }

        }

        /// <summary>
        /// Resolved through the wizard manager on every access; only Sender is read.
        /// </summary>
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }
    }
}
