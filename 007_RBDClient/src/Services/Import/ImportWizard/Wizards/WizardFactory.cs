/*
 * Picks the import wizard for a sender type. None, Moyo, School and Valnoren share one wizard type
 * built with that sender value, while CSV, GiaDataCollect and Ppe each get their own wizard. Any
 * other value throws ApplicationException with the sender's description in the message.
 */
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportWizard.Wizards
{
    public static class WizardFactory
    {
        public static IWizard GetWizard(ImportSenderType sender)
        {
            switch (sender)
            {
                case ImportSenderType.None:
                case ImportSenderType.Moyo:
                case ImportSenderType.School:
                case ImportSenderType.Valnoren:
                    // Only this wizard receives the sender value; the others are built with no
                    // arguments.
                    return new InnerImportWizard(sender);
                case ImportSenderType.CSV:
                    return new CSVImportWizard();
                case ImportSenderType.ImportGiaDataCollect:
                    return new Bulk.Wizard.GiaDataCollectImportWizard();
                case ImportSenderType.Ppe:
                    return new PPEImportWizard();
                default:
                    throw new System.ApplicationException(string.Format("Невозможно найти мастер для указанного источника данных - {0}",sender.GetDescription()));
            }
        }
    }
}
