namespace RBD.Common.Enums
{
    public enum LimitPotencial
    {
        None = 0,
        Special = 1,
        D_9kl = 2,
        Hight = 3,
        PC = 4,
        Selected = 5,
        Share = 6,
        Soft = 7
    }
}
