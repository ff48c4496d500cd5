namespace RBD.Common.Enums
{
    public enum JournalResultEnum
    {
        Failed = 1,
        Success = 3
    }
}
