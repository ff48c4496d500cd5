/*
 * Picks the CSV row-reading visitor for a sender type: plain CSV gets the base visitor and Ppe
 * gets its derived visitor, both bound to the same reader and source file.
 */
using System.IO;
using RBD.Client.Services.Import.Bulk.Visitors;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Extractors.Base
{
    public class CsvExtractorFactory
    {
        public static CsvDataExtractorVisitor GetExtractor(StreamReader reader, ImportSourceFile source, ImportSenderType sender)
        {
            switch (sender)
            {
                case ImportSenderType.CSV:
                    return new CsvDataExtractorVisitor(reader, source);
                
                case ImportSenderType.Ppe:
                    return new PpeDataExtractorVisitor(reader, source);

                default:
                    // Any other sender type throws here instead of returning null, so callers
                    // never receive a null visitor.
                    throw new System.ApplicationException("Не найден обработчик csv файлов для данного типа импорта");
            }
        }
    }
}
