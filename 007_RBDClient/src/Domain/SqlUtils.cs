/*
 * Two schema helpers for the ActiveRecord database: one checks whether a table exists by reading
 * the connection's schema, and the other splits a SQL script into batches at GO lines. They share
 * no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Castle.ActiveRecord;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Служебные действия со схемой БД
    /// </summary>
    public static class SqlUtils
    {
        /// <summary>
        /// Есть ли в БД таблица tableName (без учёта регистра)
        /// </summary>
        public static bool CheckExistTable(string tableName)
        {
            // The check runs inside an ActiveRecord session so that it can reach that session's
            // open connection.
            return (bool)ActiveRecordMediator.Execute(typeof(ActiveRecordBase), (session, instance) =>
            {
                var connection = session.Connection;
                if (connection == null)
                {
                    throw new NotSupportedException("Соединение не поддерживает чтение схемы");
                }
                var tables = connection.GetSchema("Tables");
                // Schema providers may name the columns differently. When TABLE_NAME is absent,
                // the third column is assumed to hold the table name.
                var nameColumn = tables.Columns.Contains("TABLE_NAME") ? "TABLE_NAME" : tables.Columns[2].ColumnName;
                // Stored names are trimmed before the case-insensitive comparison, but tableName
                // is not, so a caller passing surrounding spaces gets false.
                return tables.Rows.Cast<DataRow>()
                    .Any(row => string.Equals(Convert.ToString(row[nameColumn]).Trim(), tableName, StringComparison.OrdinalIgnoreCase));
            }, null);
        }

        /// <summary>
        /// Разбить сценарий на пакеты по строкам-разделителям GO; пустые пакеты отбрасываются.
        /// </summary>
        public static IEnumerable<string> SplitSqlScript(string script)
        {
            if (string.IsNullOrEmpty(script))
            {
                return new string[0];
            }
            // A separator is a whole line holding only GO, in any case, with an optional semicolon
            // and spaces. For example, "A\nGO\nB" gives ["A", "B"], while GO inside a line of text
            // does not split.
            return Regex.Split(script, @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase)
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .ToArray();
        }
    }
}
