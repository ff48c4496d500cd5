/*
 * Lists connection types with explicit values from Local (0) to 8.
 */
namespace RBD.Common.Enums
{
    public enum ConnectionType
    {
        Local = 0,
        Mssql = 1,
        Master = 2,
        MSC = 3,
        Rbd = 4,
        Slave = 5,
        Wcf = 6,
        Web = 7,
        WEB_FULL = 8
    }
}
