namespace RBD.Common.Enums
{
    public enum ExamType
    {
        Main = 0,
        Reserve = 1,
        Additional = 2,
        GIA = 3,
        GIA9 = 4
    }
}
