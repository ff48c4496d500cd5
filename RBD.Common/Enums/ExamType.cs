namespace RBD.Common.Enums
{
    public enum ExamType
    {
        Additional = 1,
        Additionaly = 2,
        Basic = 3,
        GIA = 4,
        GIA9 = 5,
        Main = 6,
        MainDate = 7,
        Reserv = 8,
        Reserve = 9,
        ReserveDate1 = 10,
        Rezerv = 11,
        Основной = 12,
        Резерв = 13
    }
}
