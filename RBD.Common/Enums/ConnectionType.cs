namespace RBD.Common.Enums
{
    public enum ConnectionType
    {
        Direct = 1,
        Fb = 2,
        Firebird = 3,
        Local = 4,
        Master = 5,
        MSC = 6,
        Mssql = 7,
        MSSQLServer = 8,
        Rbd = 9,
        Server = 10,
        Slave = 11,
        Sql = 12,
        Wcf = 13,
        Web = 14,
        WEB_FULL = 15
    }
}
