namespace RBD.Common.Enums
{
    public enum ExamFormatCode
    {
        None = 0,
        Atlas = 1,
        Current = 2,
        Ege = 3,
        Essay = 4,
        Gve11_2003 = 5,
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
        YandexGia = 16
    }
}
