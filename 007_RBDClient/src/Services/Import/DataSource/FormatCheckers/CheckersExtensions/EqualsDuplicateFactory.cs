/*
 * Maps a duplicate-check setting to the equalizer that decides which record fields define a
 * duplicate. Each call returns a new instance.
 */
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions
{
    public static class EqualsDuplicateFactory
    {
        public static IDuplicateEqualizer Create(DuplicateCheckType duplicateCheckType)
        {
            switch (duplicateCheckType)
            {
                case DuplicateCheckType.FIO_DATE_DOCUMENT:
                    return new FioDateDocumentDuplicateEqualizer();
                case DuplicateCheckType.FIO_DOCUMENT:
                    return new FioDocumentDuplicateEqualizer();
                case DuplicateCheckType.DATE_DOCUMENT:
                    return new DateDocumentDuplicateEqualizer();
                case DuplicateCheckType.FIO_DATE:
                    return new FioDateDuplicateEqualizer();
                // Any other value falls back to the strictest rule: name, date and document
                // together.
                default:
                    return new FioDateDocumentDuplicateEqualizer();
            }
        }
    }
}
