/*
 * Equality and hashing over IFioDocumentBirthDate items. Any pair that IsDuplicate accepts must
 * get equal CalcHashCode results, or hash-based grouping will miss that pair.
 */
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions
{
    public interface IDuplicateEqualizer
    {
        bool IsDuplicate<T>(T p1, T p2) where T : IFioDocumentBirthDate;

        int CalcHashCode<T>(T p) where T : IFioDocumentBirthDate;
    }
}
