/*
 * Treats records as duplicates when full name and birth date (date part only) match, ignoring
 * documents.
 */
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions
{
    public class FioDateDuplicateEqualizer : IDuplicateEqualizer
    {
        public bool IsDuplicate<T>(T p1, T p2) where T : IFioDocumentBirthDate
        {
            return p1.FIO == p2.FIO && p1.BirthDay.Date == p2.BirthDay.Date;
        }

        public int CalcHashCode<T>(T p) where T : IFioDocumentBirthDate
        {
            var hash = 17;
            // Hash uses the same two fields as IsDuplicate, so equal records hash alike.
            hash = hash * 37 + p.FIO.GetHashCode();
            hash = hash * 37 + p.BirthDay.Date.ToString().GetHashCode();
            return hash;
        }
    }
}
