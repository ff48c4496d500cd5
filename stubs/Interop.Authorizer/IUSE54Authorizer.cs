// Stand-in for the COM interop assembly of the ABBYY authorization module 5.4 (type library IUSE54Authorizer):
// the interfaces and members that RBD.AbbyyAuthorizer calls, declared from those calls. The module itself is a
// sign-in service that is not rebuilt; without it (always so under Mono, which has no COM) RBD.AbbyyAuthorizer
// reports that the module is not installed.
using System;

namespace IUSE54Authorizer
{
    public interface IAuthResult
    {
        bool DB1Exist { get; }
        string DBName { get; }
        int ErrCode { get; }
        string ErrDesc { get; }
        string HostName { get; }
        bool IsCanceled { get; }
        bool IsSuccess { get; }
        string SQLUserName { get; }
        string SQLUserPWD { get; }
        int TRUserID { get; }
        string TRUserLogin { get; }
        string TRUserPWD { get; }
        string TRUserRoles { get; }
    }

    public interface IAuthorization
    {
        IAuthResult TryAuthorize(short dbType, int stationId);
        IAuthResult TryAuthorizeSilent(short dbType, int stationId, string serverName, string dbName, string trUserName, string trUserPassword);
        IAuthResult CheckHeadDB(string hostName, short dbType);
        bool CreateHeadDB(string saLogin, string saPassword, string serverName, ref int errCode, ref string errMsg);
        bool CreateDBUserAndAssignToTRUser(string saLogin, string saPassword, string serverName, string dbUserName, int trUserId, ref int errCode, ref string errMsg);
        bool DropAssignationDBUserToTRUser(string saLogin, string saPassword, string serverName, int trUserId, ref int errCode, ref string errMsg);
        Array CreateUserPassword(string password);
        Array CreateUserPasswordSilent(string password);
        bool CloseCookie();
        int GetCookieID { get; }
        int GetOpenCookieCount();
        string HeadDbName { get; }
        int OpenCookie(string versionInfo);
        void ShowUserManagementForm();
        void ShowSessionsForm();
        bool GrantDBUserToErbd(string saLogin, string saPassword, string serverName, string erbdName);
        void AddTrUserWithRoles(string userName, string userFio, string userPassword, int roleId1, int roleId2, int roleId3, ref int errCode, ref string errMsg);
    }
}
