/*
 * Wraps an IAuthResult from the IUSE54Authorizer interop and exposes each of its fields as a
 * read-only property, so callers of Authorization receive this class instead of the interop type.
 */
using IUSE54Authorizer;

namespace RBD.AbbyyAuthorizer
{
    public class AuthResult
    {
        /// <summary>
        /// Each property below reads this object on every access; nothing is cached in this class.
        /// </summary>
        private IAuthResult authResult;

        public AuthResult(IAuthResult authResult)
        {
            this.authResult = authResult;
        }

        public bool DB1Exist => authResult.DB1Exist;

        public string DBName => authResult.DBName;

        public int ErrCode => authResult.ErrCode;

        public string ErrDesc => authResult.ErrDesc;

        public string HostName => authResult.HostName;

        public bool IsCanceled => authResult.IsCanceled;

        public bool IsSuccess => authResult.IsSuccess;

        public string SQLUserName => authResult.SQLUserName;

        public string SQLUserPWD => authResult.SQLUserPWD;

        public int TRUserID => authResult.TRUserID;

        public string TRUserLogin => authResult.TRUserLogin;

        public string TRUserPWD => authResult.TRUserPWD;

        public string TRUserRoles => authResult.TRUserRoles;
    }
}
