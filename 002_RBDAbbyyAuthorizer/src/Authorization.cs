/*
 * Gives callers a one-to-one façade over an IUSE54Authorizer IAuthorization object: the
 * constructor creates that object by ProgID, and every method and property forwards its arguments
 * unchanged. Calls that return IAuthResult are wrapped in AuthResult, and the others return the
 * module's value as is. The ref errCode and errMsg arguments pass straight through, so the caller
 * sees whatever the module writes into them. No member adds checks or catches exceptions, so
 * module failures reach the caller directly.
 */
using System;
using IUSE54Authorizer;

namespace RBD.AbbyyAuthorizer
{
    public class Authorization
    {
        private readonly IAuthorization _authorizer;

        /// <summary>
        /// Creates the module instance once from its registered ProgID, so all calls on one
        /// Authorization go to the same module object.
        /// </summary>
        public Authorization()
        {
            var _AuthorizationClassType = Type.GetTypeFromProgID("USE54AuthorizerModule.CAuthorization");
            _authorizer = Activator.CreateInstance(_AuthorizationClassType) as IAuthorization;
        }

        public AuthResult TryAuthorize(short dbType, int stationId)
        {
            return new AuthResult(_authorizer.TryAuthorize(dbType, stationId));
        }

        public AuthResult TryAuthorizeSilent(short dbType, int stationId, String serverName, String dbName, String trUserName, String trUserPassword)
        {
            return new AuthResult(_authorizer.TryAuthorizeSilent(dbType, stationId, serverName, dbName, trUserName, trUserPassword));
        }

        public AuthResult CheckHeadDB(String hostName, short dbType)
        {
            return new AuthResult(_authorizer.CheckHeadDB(hostName, dbType));
        }

        /// <summary>
        /// Returns the module's success flag, and errCode and errMsg are passed by reference so the
        /// module can report details alongside it.
        /// </summary>
        public bool CreateHeadDB(String saLogin, String saPassword, string serverName, ref int errCode, ref string errMsg)
        {
            return _authorizer.CreateHeadDB(saLogin, saPassword, serverName, ref errCode, ref errMsg);
        }

        public bool CreateDBUserAndAssignToTRUser(String saLogin, String saPassword, string serverName, String dbUserName, int trUserId, ref int errCode, ref string errMsg)
        {
            return _authorizer.CreateDBUserAndAssignToTRUser(saLogin, saPassword, serverName, dbUserName, trUserId, ref errCode, ref errMsg);
        }

        public bool DropAssignationDBUserToTRUser(String saLogin, String saPassword, string serverName, int trUserId, ref int errCode, ref string errMsg)
        {
            return _authorizer.DropAssignationDBUserToTRUser(saLogin, saPassword, serverName, trUserId, ref errCode, ref errMsg);
        }

        /// <summary>
        /// Returns the module's result as an untyped Array, whose element type and layout are set
        /// by the module, not here.
        /// </summary>
        public Array CreateUserPassword(String password)
        {
            return _authorizer.CreateUserPassword(password);
        }

        public Array CreateUserPasswordSilent(String password)
        {
            return _authorizer.CreateUserPasswordSilent(password);
        }

        public bool CloseCookie()
        {
            return _authorizer.CloseCookie();
        }

        public Int32 GetCookieID => _authorizer.GetCookieID;

        public Int32 GetOpenCookieCount()
        {
            return _authorizer.GetOpenCookieCount();
        }

        public String HeadDbName => _authorizer.HeadDbName;

        public Int32 OpenCookie(String versionInfo)
        {
            return _authorizer.OpenCookie(versionInfo);
        }

        public void ShowUserManagementForm()
        {
            _authorizer.ShowUserManagementForm();
        }

        public void ShowSessionsForm()
        {
            _authorizer.ShowSessionsForm();
        }

        public void GrantDBUserToErbd(string saLogin, string saPassword, string serverName, string erbdName)
        {
            _authorizer.GrantDBUserToErbd(saLogin, saPassword, serverName, erbdName);
        }

        public void AddTrUserWithRoles(String userName, String userFio, String userPassword, int roleId1, int roleId2, int roleId3, ref int errCode, ref string errMsg)
        {
            _authorizer.AddTrUserWithRoles(userName, userFio, userPassword, roleId1, roleId2, roleId3, ref errCode, ref errMsg);
        }
    }
}
