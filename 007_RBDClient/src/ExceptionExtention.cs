/*
 * Extension methods that walk an exception's InnerException chain: one finds the first
 * SqlException in it, one judges severity from that SqlException, and one collects every message
 * along the chain.
 */
namespace RBD.Client
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;

    using System;

    public static class ExceptionExtention
    {
        #region Public Methods (3) 

        public static SqlException GetSqlException(this Exception exception)
        {
            // Checks the exception itself, then its direct inner exception, then recurses deeper,
            // so the outermost SqlException wins; returns null once the chain ends without one.
            if (exception is SqlException)
            {
                return exception as SqlException;
            }

            if (exception.InnerException == null)
            {
                return null;
            }

            if (exception.InnerException is SqlException)
            {
                return exception.InnerException as SqlException;
            }

            return GetSqlException(exception.InnerException);
        }

        public static bool IsCriticalException(this Exception exception)
        {
            var sqlException = GetSqlException(exception);
            if (sqlException != null)
            {
                // Class is the SQL Server severity level, so a severity-16 error gives false and a
                // severity-20 error gives true.
                return sqlException.Class >= 20;
            }

            return false;
        }

        public static string[] GetAllMessasges(this Exception exception)
        {
            return GetAllMessasges(exception, new List<string>()).ToArray();
        }


        #endregion Public Methods

        #region Methods (1)

        // Private Methods (1) 

        private static IList<string> GetAllMessasges(this Exception exception, IList<string> messages)
        {
            // Messages are added outermost first: A wrapping B yields [A.Message, B.Message].
            messages.Add(exception.Message);
            if (exception.InnerException == null)
            {
                return messages;
            }

            return GetAllMessasges(exception.InnerException,messages);
        }

        #endregion Methods (1)
    }
}
