namespace RBD.Common.Enums
{
    public enum LockStatusType
    {
        Blocked = 1,
        BlockedByTime = 2,
        InProcess = 3,
        Local = 4,
        Lock = 5,
        Locked = 6,
        LockStatusActive = 7,
        Server = 8,
        UI = 9,
        Unlock = 10,
        Unlocked = 11,
        UnLoked = 12
    }
}
