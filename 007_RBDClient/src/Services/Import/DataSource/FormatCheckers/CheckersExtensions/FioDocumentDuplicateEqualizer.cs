using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions
{
    /// <summary>
    /// Treats two people as duplicates when full name and the document's type, series and number
    /// all match, whatever the birth date.
    /// </summary>
    public class FioDocumentDuplicateEqualizer : IDuplicateEqualizer
    {
        public bool IsDuplicate<T>(T p1, T p2) where T : IFioDocumentBirthDate
        {
            return p1.FIO == p2.FIO && p1.DocumentNumber == p2.DocumentNumber && p1.DocumentSeries == p2.DocumentSeries
                   && p1.DocumentTypeCode == p2.DocumentTypeCode;
        }

        public int CalcHashCode<T>(T p) where T : IFioDocumentBirthDate
        {
            var hash = 17;
            hash = hash * 37 + p.FIO.GetHashCode();
            hash = hash * 37 + (p.DocumentNumber ?? "").GetHashCode();
            // A null number or series hashes like an empty one, so records equal under IsDuplicate
            // land in the same bucket.
            hash = hash * 37 + (p.DocumentSeries ?? "").GetHashCode();
            hash = hash * 37 + p.DocumentTypeCode.ToString().GetHashCode();
            return hash;
        }
    }
}
