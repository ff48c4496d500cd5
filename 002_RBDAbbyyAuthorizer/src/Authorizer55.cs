/*
 * Binds to the IUSE55Authorizer module through the ProgID USE55AuthorizerModule.CAuthorization and
 * offers the same operations on it: checking and creating the users database, granting access on
 * one database, adding operator users, and authorizing a user. The server and database names given
 * at construction go to every module call, together with the fixed DbType and StationId where a
 * call takes them. Errors become ApplicationException, and the cannot-open-database login code
 * becomes its own exception type. Connection tests use the credentials from TestAccount, which are
 * null unless it was called first.
 */
using System;
using IUSE55Authorizer;

namespace RBD.AbbyyAuthorizer {
    public class Authorizer55 : IAuthorizer {
        private const short DbType = 2;
        private const int StationId = 117;
        /// <summary>
        /// The role given by AddSborUser and demanded by Authorize, matched as the decimal text
        /// "505".
        /// </summary>
        private const int OperatorRbdRoleId = 505;
        /// <summary>
        /// This code gets special handling: Authorize maps it to
        /// CannotOpenDatabaseRequestedByTheLoginException, and setup grants access when a test
        /// login returns it.
        /// </summary>
        private const int CANNOT_OPEN_DATABASE_REQUESTED_BY_THE_LOGIN_ERROR_CODE = -2147467259;
        private const string AuthorizerModuleName = "USE55AuthorizerModule.CAuthorization";
        private const string USEDBUser = "USEDBUser";
        private const string DbOwnerRole = "db_owner";

        private readonly string _serverName;
        private readonly string _dbName;
        /// <summary>
        /// Read only by TestDbConnection.
        /// </summary>
        private string _testAccountName;
        private string _testAccountPwd;

        private readonly IAuthorization _authorizationClass;

        public void TestAccount(string login, string password) {
            this._testAccountName = login;
            this._testAccountPwd = password;
        }

        /// <summary>
        /// Throws ApplicationException if the ProgID cannot be resolved, is unregistered, cannot be
        /// instantiated, or yields an object that is not IAuthorization. AuthorizerFactory catches
        /// this throw to fall back to the other implementation.
        /// </summary>
        public Authorizer55(string serverName, string dbName) {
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
        /// Any exception from CheckHeadDB is wrapped, with the original kept as the inner
        /// exception.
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
        /// The order matters: the database must exist before a test login can succeed, and the
        /// grant is made only when the first test reports the cannot-open code. The second test
        /// decides the outcome, so any nonzero code it returns throws with that code in the
        /// message.
        /// </summary>
        public void CreateHeadDbAndGrantLogin(string saLogin, string saPassword) {
            if (!HeadDbExists()) {
                CreateHeadDb(saLogin, saPassword);
            }

            int errCode = TestDbConnection();

            if (errCode == CANNOT_OPEN_DATABASE_REQUESTED_BY_THE_LOGIN_ERROR_CODE) {
                GrantDBUserToErbd(saLogin, saPassword);
            }

            errCode = TestDbConnection();

            if (errCode != 0) {
                var messageFormat = "База пользователей создана, но не удалось настроить разрешения. Код ошибки авторизации ABBYY: {0}";
                var message = string.Format(messageFormat, errCode);
                throw new ApplicationException(message);
            }
        }

        /// <summary>
        /// Guards against recreation on its own. Exceptions are checked before errCode, and errCode
        /// before the boolean result, so a false result with errCode 0 gets the generic message.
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
        /// Gives back ErrCode so setup can compare it with specific codes; wrapping applies only to
        /// thrown exceptions.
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
            // Order of checks: database exists, login call succeeds, ErrCode is 0, IsSuccess is
            // true, and the operator role is present. The SQL credentials are stored only after
            // all of them pass.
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
        /// Null or empty input returns false. Otherwise each comma-separated entry is trimmed and
        /// compared whole, so " 505" matches but "1505" does not.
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

        public string SqlUserName { get; private set; }

        public string SqlPassword { get; private set; }

        /// <summary>
        /// Applies the grant to _dbName on _serverName with the supplied sa credentials, treating a
        /// false return like an error.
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
        /// Argument checks run before the module is called. The user gets OperatorRbdRoleId plus
        /// two zero role slots, and only a nonzero errCode is treated as failure.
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
