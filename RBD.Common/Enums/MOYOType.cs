/*
 * Four kinds numbered 1 to 4; no member equals 0.
 */
namespace RBD.Common.Enums
{
    public enum MOYOType
    {
        GEK = 1,
        MOSU = 2,
        MOYO = 3,
        Standart = 4
    }
}
