/*
 * Flags two person records as duplicates when birth date (ignoring time), document number, series
 * and type code all match; CalcHashCode mixes the same fields so duplicates hash alike.
 */
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions
{
    public class DateDocumentDuplicateEqualizer : IDuplicateEqualizer
    {
        public bool IsDuplicate<T>(T p1, T p2) where T : IFioDocumentBirthDate
        {
            // The name is not compared, so differently spelled names still match.
            return p1.BirthDay.Date == p2.BirthDay.Date && p1.DocumentNumber == p2.DocumentNumber
                   && p1.DocumentSeries == p2.DocumentSeries && p1.DocumentTypeCode == p2.DocumentTypeCode;
        }

        public int CalcHashCode<T>(T p) where T : IFioDocumentBirthDate
        {
            var hash = 17;
            // Hashing only the date part matches the time-free comparison above.
            hash = hash * 37 + p.BirthDay.Date.ToString().GetHashCode();
            hash = hash * 37 + (p.DocumentNumber?.GetHashCode() ?? 0);
            hash = hash * 37 + (p.DocumentSeries ?? "").GetHashCode();
            hash = hash * 37 + p.DocumentTypeCode.ToString().GetHashCode();
            return hash;
        }
    }
}
