/*
 * Uses the IUSE54Authorizer module to check for and create the users database, grant access on the
 * configured database, add users with the operator role, and authorize a user, keeping the SQL
 * credentials returned on success. The server and database names are fixed at construction and
 * sent with every call, and DbType and StationId go to every call that takes them. Module failures
 * are rethrown as ApplicationException, except that the cannot-open-database login code raises
 * CannotOpenDatabaseRequestedByTheLoginException. The connection tests in
 * CreateHeadDbAndGrantLogin log in with whatever TestAccount last stored, which is null if it was
 * never called.
 */
using System;
using IUSE54Authorizer;

namespace RBD.AbbyyAuthorizer {
    public class Authorizer : IAuthorizer {
        /// <summary>
        /// Passed unchanged to every CheckHeadDB and TryAuthorizeSilent call.
        /// </summary>
        private const short DbType = 2;
        private const int StationId = 117;
        /// <summary>
        /// This role is given by AddSborUser and required by Authorize, which compares it as the
        /// text "505" against the module's role list.
        /// </summary>
        private const int OperatorRbdRoleId = 505;
        /// <summary>
        /// Authorize turns this code into its own exception type, and CreateHeadDbAndGrantLogin
        /// answers it by granting database access.
        /// </summary>
        private const int CANNOT_OPEN_DATABASE_REQUESTED_BY_THE_LOGIN_ERROR_CODE = -2147467259;
        private const string AuthorizerModuleName = "USE54AuthorizerModule.CAuthorization";
        private const string USEDBUser = "USEDBUser";
        private const string DbOwnerRole = "db_owner";

        private readonly string _serverName;
        private readonly string _dbName;
        private string _testAccountName;
        private string _testAccountPwd;

        private readonly IAuthorization _authorizationClass;

        public void TestAccount(string login, string password) {
            this._testAccountName = login;
            this._testAccountPwd = password;
        }

        /// <summary>
        /// Each stage of reaching the module throws ApplicationException on failure: the ProgID
        /// lookup, a null type, instantiation, and the cast to IAuthorization. As a result, a
        /// constructed instance always holds a non-null module, and AuthorizerFactory relies on
        /// this throwing to pick an implementation.
        /// </summary>
        public Authorizer(string serverName, string dbName) {
            this._serverName = serverName;
            this._dbName = dbName;

            Type authModuleType;
            try {
                authModuleType = Type.GetTypeFromProgID(AuthorizerModuleName);
            } catch (Exception e) {
                throw new ApplicationException("Не удалось подключиться к модулю авторизации ABBYY. Возможно не установлены или установлены старые версии библиотек ABBYY. Установите новые библиотеки авторизации ABBYY и повторите попытку.", e);
            }

            if (authModuleType == null) {
                throw new ApplicationException("Не удалось подключиться к модулю авторизации ABBYY. Возможно не установлены библиотек ABBYY. Установите библиотеки и повторите попытку.");
            }

            object authorizationClass;
            try {
                authorizationClass = Activator.CreateInstance(authModuleType);
            } catch (Exception e) {
                throw new ApplicationException("Не удалось подключиться к модулю авторизации ABBYY. Возможно установлены старые версии библиотек ABBYY. Обновите библиотеки и повторите попытку.", e);
            }

            if (authModuleType == null) {
                throw new ApplicationException("Не удалось подключиться к модулю авторизации ABBYY. Возможно установлены старые версии библиотек ABBYY. Обновите библиотеки и повторите попытку.");
            }

            this._authorizationClass = authorizationClass as IAuthorization;

            if (this._authorizationClass == null) {
                throw new ApplicationException(
                    string.Format(
                        "Не удалось создать '{0}'. Возможно не зарегистрирована библиотека типов IUSE54Authorizer.tlb", AuthorizerModuleName));
            }
        }

        /// <summary>
        /// Returns DB1Exist from the module's check of _serverName, and any exception is wrapped
        /// with the original kept as the inner exception.
        /// </summary>
        public bool HeadDbExists() {
            try {
                var authResult = _authorizationClass.CheckHeadDB(_serverName, DbType);
                return authResult.DB1Exist;
            } catch (Exception e) {
                throw new ApplicationException("Ошибка при проверки наличия базы пользователей", e);
            }
        }

        /// <summary>
        /// Creates the users database only when it is missing, then tests a login with the
        /// TestAccount credentials. Only the cannot-open-database code from that test triggers a
        /// grant. Example: the first test returns that code, the grant succeeds, the second test
        /// returns 0, and the method returns normally.
        /// </summary>
        public void CreateHeadDbAndGrantLogin(string saLogin, string saPassword) {
            if (!HeadDbExists()) {
                CreateHeadDb(saLogin, saPassword);
            }

            int errCode = TestDbConnection();

            if (errCode == CANNOT_OPEN_DATABASE_REQUESTED_BY_THE_LOGIN_ERROR_CODE) {
                GrantDBUserToErbd(saLogin, saPassword);
            }

            // The test is repeated even when no grant was made, so any other nonzero code from the
            // first test is reported here as well.
            errCode = TestDbConnection();

            if (errCode != 0) {
                var messageFormat = "База пользователей создана, но не удалось настроить разрешения. Код ошибки авторизации ABBYY: {0}";
                var message = string.Format(messageFormat, errCode);
                throw new ApplicationException(message);
            }
        }

        /// <summary>
        /// Rechecks existence so it never recreates the database, even when called directly.
        /// Failures are checked in order: a module exception, then a nonzero errCode carrying the
        /// module's message, then a false result with no code.
        /// </summary>
        private void CreateHeadDb(string saLogin, string saPassword) {
            if (HeadDbExists()) {
                throw new ApplicationException("База пользователей уже существует. Нельзя пересоздавать базу пользователей");
            }

            int errCode = 0;
            string errMessage = string.Empty;
            bool createResult = false;
            try {
                createResult = _authorizationClass.CreateHeadDB(
                    saLogin,
                    saPassword,
                    _serverName,
                    ref errCode,
                    ref errMessage);
            } catch (Exception e) {
                throw new ApplicationException(string.Format("Не удалось создать базу данных пользователей\n{0}", e.Message), e);
            }

            if (errCode != 0) {
                throw new ApplicationException(string.Format("Не удалось создать базу данных пользователей\n{0}", errMessage));
            }

            if (!createResult) {
                throw new ApplicationException("Не удалось создать базу данных пользователей. Неизвестная ошибка.");
            }
        }

        /// <summary>
        /// Returns the raw ErrCode instead of throwing, so callers can branch on specific codes,
        /// with 0 treated as success. Only exceptions are wrapped.
        /// </summary>
        private int TestDbConnection() {
            try {
                var authResult = _authorizationClass.TryAuthorizeSilent(DbType, StationId, _serverName, _dbName, _testAccountName, _testAccountPwd);
                return authResult.ErrCode;
            } catch (Exception e) {
                throw new ApplicationException("Ошибка при проверке подключения", e);
            }
        }

        /// <param name="trUserName">Имя пользователя пользователя ТР</param>
        /// <param name="trUserPassword">Пароль (присвоенный в ТР) пользователя</param>
        public void Authorize(string trUserName, string trUserPassword) {
            // The first failed check throws: missing database, module exception, nonzero ErrCode,
            // IsSuccess false, then missing role. SqlUserName and SqlPassword change only when
            // every check passes, so a failed call leaves earlier values in place.
            if (!HeadDbExists()) {
                throw new ApplicationException(string.Format("Не найдена база '{0}'", _authorizationClass.HeadDbName));
            }

            IAuthResult authResult;
            try {
                authResult = _authorizationClass.TryAuthorizeSilent(DbType, StationId, _serverName, _dbName, trUserName, trUserPassword);
            } catch (Exception e) {
                throw new ApplicationException("Не удалось подключиться к модулю авторизации ABBYY. Возможно установлены старые версии библиотек ABBYY. Установите новые библиотеки авторизации ABBYY и повторите попытку.", e);
            }

            if (authResult.ErrCode != 0) {
                if (authResult.ErrCode == CANNOT_OPEN_DATABASE_REQUESTED_BY_THE_LOGIN_ERROR_CODE) {
                    throw new CannotOpenDatabaseRequestedByTheLoginException();
                }
                throw new ApplicationException(authResult.ErrDesc);
            }

            if (!authResult.IsSuccess) {
                throw new ApplicationException("Доступ запрещен");
            }

            if (!IsAllowSborRbd(authResult.TRUserRoles)) {
                throw new ApplicationException("Доступ запрещен. Нет роли 'Оператор РБД'");
            }

            SqlUserName = authResult.SQLUserName;
            SqlPassword = authResult.SQLUserPWD;
        }

        /// <summary>
        /// Example: "12, 505" splits into "12" and " 505", and the second trims to "505" and
        /// matches. "5050", an empty string or null gives false.
        /// </summary>
        private bool IsAllowSborRbd(string roleStr) {
            if (!string.IsNullOrEmpty(roleStr)) {
                string[] roles = roleStr.Split(',');
                string role = OperatorRbdRoleId.ToString();
                foreach (string trUserRole in roles) {
                    if (role.Equals(trUserRole.Trim())) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Null until a successful Authorize sets it.
        /// </summary>
        public string SqlUserName { get; private set; }

        public string SqlPassword { get; private set; }

        /// <summary>
        /// A thrown error and a false result from the module both become ApplicationException
        /// naming _dbName.
        /// </summary>
        public void GrantDBUserToErbd(string saLogin, string saPassword) {
            var result = false;
            try {
                result = _authorizationClass.GrantDBUserToErbd(saLogin, saPassword, _serverName, _dbName);
            } catch (Exception e) {
                throw new ApplicationException(string.Format("Ошибка при настройке прав на базу {0}", _dbName), e);
            }

            if (!result) {
                throw new ApplicationException(string.Format("Неизвестная ошибка при настройке прав на базу {0}", _dbName));
            }
        }

        /// <summary>
        /// Rejects a null or empty userName, userFio or userPassword before calling the module,
        /// then adds the user with OperatorRbdRoleId as the first role and 0 for the other two.
        /// Only errCode is checked: a nonzero value throws with the module's message.
        /// </summary>
        public void AddSborUser(string userName, string userFio, string userPassword) {
            if (string.IsNullOrEmpty(userName)) {
                throw new ApplicationException("Не задан логин пользователя");
            }
            if (string.IsNullOrEmpty(userFio)) {
                throw new ApplicationException("Не заданы ФИО пользователя");
            }
            if (string.IsNullOrEmpty(userPassword)) {
                throw new ApplicationException("Не задан пароль пользователя");
            }

            var errCode = 0;
            var errMgs = string.Empty;
            _authorizationClass.AddTrUserWithRoles(userName, userFio, userPassword, OperatorRbdRoleId, 0, 0, ref errCode, ref errMgs);
            if (errCode != 0) {
                throw new ApplicationException(errMgs);
            }
        }
    }
}
