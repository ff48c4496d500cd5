/*
 * Station worker kinds: None (0) and two numbered kinds, 1 and 2.
 */
namespace RBD.Common.Enums
{
    public enum StationWorkerType
    {
        None = 0,
        Prikrepnoy = 1,
        Naznachenniy = 2
    }
}
