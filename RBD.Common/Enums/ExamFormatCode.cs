/*
 * Exam format codes numbered 0 to 16. Some members carry [CommonGveFormat], [RussianGveFormat] or
 * both, each with its own number argument; reflection reads that argument, and
 * EnumExtensions.HasAttribute tests whether the marker is present.
 */
using RBD.Common.Attributes;

namespace RBD.Common.Enums
{
    public enum ExamFormatCode
    {
        None = 0,
        Atlas = 1,
        [CommonGveFormat(1)]
        Current = 2,
        Ege = 3,
        Essay = 4,
        [RussianGveFormat(2), CommonGveFormat(2)]
        Gve11_2003 = 5,
        [RussianGveFormat(3), CommonGveFormat(3)]
        Gve11_2004 = 6,
        My = 7,
        NarrowTablets = 8,
        No = 9,
        NoProctorNoVoice = 10,
        Oral = 11,
        Unknown = 12,
        WithOral = 13,
        Write = 14,
        Written = 15,
        [RussianGveFormat(1)]
        YandexGia = 16
    }
}
