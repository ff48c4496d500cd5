namespace RBD.AbbyyAuthorizer
{
    /// <summary>
    /// Common contract for the 5.4 and 5.5 adapters, chosen by AuthorizerFactory.
    /// </summary>
    public interface IAuthorizer
    {
        /// <summary>
        /// Существует ли база Пользователей
        /// </summary>
        /// <returns>Результат проверки</returns>
        bool HeadDbExists();

        /// <summary>
        /// Создать базу Пользователей и Выдать доступ базе ЕРБД.
        /// </summary>
        /// <param name="sqlUserName">Логин пользователя SQL Server</param>
        /// <param name="sqlUserPassword">Пароль пользователя SQL Server</param>
        void CreateHeadDbAndGrantLogin(string sqlUserName, string sqlUserPassword);

        /// <summary>
        /// Creates a user with the operator role; all three arguments must be non-empty.
        /// </summary>
        void AddSborUser(string login, string userName, string password);

        /// <summary>
        /// Авторизуется
        /// </summary>
        void Authorize(string login, string password);

        /// <summary>
        /// Логин пользователя SQL
        /// </summary>
        string SqlUserName { get; }

        /// <summary>
        /// Пароль пользователя SQL
        /// </summary>
        string SqlPassword { get; }

        /// <summary>
        /// Credentials used to test the connection in CreateHeadDbAndGrantLogin; call this before
        /// it.
        /// </summary>
        void TestAccount(string login, string password);
    }
}
