/*
 * Two check modes. First is 0, so it is also the default value.
 */
namespace RBD.Client.Services.Lockers
{
    public enum CheckType
    {
        First = 0,
        Full = 1
    }
}
