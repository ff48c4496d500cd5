namespace RBD.Common.Enums
{
    public enum Gender
    {
        Undefined = 0,
        Female = 1,
        Male = 2
    }
}
