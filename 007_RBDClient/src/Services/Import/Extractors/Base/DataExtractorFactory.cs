using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Extractors.Base
{
    /// <summary>
    /// Chooses the reader of the import files by sender, as WizardFactory chooses the wizard: the
    /// CSV files, the exam point's packages and the cut GIA data collection archives have readers
    /// of their own; every other sender exchanges the client's own XML packages.
    /// </summary>
    public static class DataExtractorFactory
    {
        public static IDataExtractor GetDataExtractor(ImportSenderType sender)
        {
            switch (sender)
            {
                case ImportSenderType.CSV:
                    return new CsvDataExtractor(sender);
                case ImportSenderType.Ppe:
                    return new PpeDataExtractor(sender);
                case ImportSenderType.ImportGiaDataCollect:
                    return new CuttedGiaXmlDataExtractor(sender);
                default:
                    return new XmlDataExtractor();
            }
        }
    }
}
