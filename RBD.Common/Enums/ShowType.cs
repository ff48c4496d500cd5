/*
 * Three worker list filters, numbered 1 to 3; the default 0 matches none.
 */
namespace RBD.Common.Enums
{
    public enum ShowType
    {
        AllWorkers = 1,
        FreeOnly = 2,
        OnlyAppiontment = 3
    }
}
