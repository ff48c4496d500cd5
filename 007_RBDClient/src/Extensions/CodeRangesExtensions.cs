using TORNETOR.Client.Dto;
using RBD.Client.Domain;

namespace RBD.Client.Extensions
{
    /// <summary>
    /// Сравнение диапазона кодов базы с загружаемым диапазоном.
    /// </summary>
    public static class CodeRangesExtensions
    {
        /// <summary>
        /// Тот же диапазон: те же границы и тип.
        /// </summary>
        public static bool Similar(this RbdCodeRanges range, CodeRangesDto dto)
        {
            return range.StartCode == dto.StartCode && range.EndCode == dto.EndCode && (int)range.CodeRangeType == dto.CodeRangeType;
        }

        /// <summary>
        /// Диапазоны имеют общие номера (границы включаются).
        /// </summary>
        public static bool Intersect(this RbdCodeRanges range, CodeRangesDto dto)
        {
            return range.StartCode <= dto.EndCode && dto.StartCode <= range.EndCode;
        }
    }
}
