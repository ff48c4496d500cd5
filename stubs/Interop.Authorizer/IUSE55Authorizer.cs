// Stand-in for the COM interop assembly of the ABBYY authorization module 5.5 (type library IUSE55Authorizer):
// the interfaces and members that RBD.AbbyyAuthorizer.Authorizer55 calls, declared from those calls. The module
// is not rebuilt; without it (always so under Mono, which has no COM) the factory falls back to 5.4.

namespace IUSE55Authorizer
{
    public interface IAuthResult
    {
        bool DB1Exist { get; }
        int ErrCode { get; }
        string ErrDesc { get; }
        bool IsSuccess { get; }
        string SQLUserName { get; }
        string SQLUserPWD { get; }
        string TRUserRoles { get; }
    }

    public interface IAuthorization
    {
        IAuthResult TryAuthorizeSilent(short dbType, int stationId, string serverName, string dbName, string trUserName, string trUserPassword);
        IAuthResult CheckHeadDB(string hostName, short dbType);
        bool CreateHeadDB(string saLogin, string saPassword, string serverName, ref int errCode, ref string errMsg);
        string HeadDbName { get; }
        bool GrantDBUserToErbd(string saLogin, string saPassword, string serverName, string erbdName);
        void AddTrUserWithRoles(string userName, string userFio, string userPassword, int roleId1, int roleId2, int roleId3, ref int errCode, ref string errMsg);
    }
}
