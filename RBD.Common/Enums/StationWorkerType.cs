/*
 * Kinds of worker on a station, with None as 0 and therefore the default.
 */
namespace RBD.Common.Enums
{
    public enum StationWorkerType
    {
        None = 0,
        Naznachenniy = 1,
        OnStation = 2,
        Prikrepnoy = 3
    }
}
