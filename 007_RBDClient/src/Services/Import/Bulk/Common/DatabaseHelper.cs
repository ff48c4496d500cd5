/*
 * Answers whether a table, or a column of a table, exists in the database a connection string
 * points to. It picks the SQL Server or Firebird query by Configurator.IsNetVersion(). Both public
 * checks hand a new connection, a COUNT(*) query and the names to Count. Count binds the names as
 * parameters, opens the connection, runs the query and disposes of the connection and the command,
 * and any result above zero means the object was found.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using RBD.Client.Components;

namespace RBD.Client.Services.Import.Bulk.Common
{
    /// <summary>
    /// Проверки схемы базы по строке соединения: таблица или столбец есть в базе. Сетевая версия — SQL Server
    /// (INFORMATION_SCHEMA), локальная — Firebird (системные таблицы RDB$, имена без кавычек хранятся в верхнем регистре).
    /// </summary>
    public static class DatabaseHelper
    {
        public static bool IsDataTableExists(string connectionString, string tableName)
        {
            // Names go in as parameters, not into the SQL text. Both catalogs list views as well
            // as tables, so a view with the name also makes this true.
            return Configurator.IsNetVersion()
                ? Count(new SqlConnection(connectionString),
                    "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @table", tableName, null) > 0
                : Count(new FbConnection(connectionString),
                    "SELECT COUNT(*) FROM RDB$RELATIONS WHERE TRIM(RDB$RELATION_NAME) = UPPER(@table)", tableName, null) > 0;
        }

        public static bool IsColumnExists(string connectionString, string tableName, string columnName)
        {
            // Firebird keeps relation and field names as space-padded fixed-width text, which is
            // why both sides are trimmed before the comparison.
            return Configurator.IsNetVersion()
                ? Count(new SqlConnection(connectionString),
                    "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @table AND COLUMN_NAME = @column", tableName, columnName) > 0
                : Count(new FbConnection(connectionString),
                    "SELECT COUNT(*) FROM RDB$RELATION_FIELDS WHERE TRIM(RDB$RELATION_NAME) = UPPER(@table) AND TRIM(RDB$FIELD_NAME) = UPPER(@column)", tableName, columnName) > 0;
        }

        private static long Count(DbConnection connection, string sql, string table, string column)
        {
            // Count takes ownership of the connection it is given: the using block disposes of it
            // even when Open or the query throws, so every call needs a new connection.
            using (connection)
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                AddParameter(command, "@table", table);
                // IsDataTableExists passes null for the column, so its query gets only @table.
                if (column != null)
                    AddParameter(command, "@column", column);
                connection.Open();
                // ExecuteScalar returns the single COUNT(*) value, and Convert.ToInt64 accepts
                // whichever integer type the provider hands back.
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        private static void AddParameter(DbCommand command, string name, string value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
