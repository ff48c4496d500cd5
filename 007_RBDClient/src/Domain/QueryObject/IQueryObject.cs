using NHibernate;

namespace RBD.Client.Domain.QueryObject {
    /// <summary>
    /// Runs in the session passed in, so committing the transaction is left to the caller.
    /// </summary>
    public interface IQueryObject {
        /// <summary>
        /// Выполнить объект запроса в контексте новой сессии
        /// </summary>
        /// <param name="session">Сессия</param>
        void ExecuteNonQuery(ISession session);
    }
}
