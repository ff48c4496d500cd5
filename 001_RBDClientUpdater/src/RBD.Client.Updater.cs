/*
 * Drives the database side of the updater through Castle ActiveRecord and NHibernate. Initialize
 * builds NHibernate settings for either a local Firebird file or a SQL Server connection and then
 * starts ActiveRecord. Every other member opens sessions from the resulting session factory
 * holder, so Initialize must succeed first. Scripts are split into single statements, on GO lines
 * for SQL Server or on '^' for Firebird, and each statement runs as a raw command enlisted in the
 * session transaction. Other members rewrite and test the version table, remove SQL Server
 * replication, clean school dates, seed school properties and set the SQL Server context info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Castle.ActiveRecord.Framework.Config;
using Castle.Core.Configuration;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Scopes;
using log4net;
using NHibernate;
using NHibernate.Cfg;
using System.Data;

namespace RBD.Client.Updater
{
    internal class CastleActiveRecord
    {
        /// <summary>
        /// Timeout in seconds. It applies to NHibernate commands on SQL Server and to every command
        /// run by ExecuteQuery.
        /// </summary>
        private const int CommandTimeout = 300;

        /// <summary>
        /// Matches version against "local" and "net" in any case. Returns false for an empty SQL
        /// Server connection string or when ActiveRecord fails to start; any other version string
        /// adds no properties.
        /// </summary>
        public static bool Initialize(string version, string connectionString)
        {
            IConfigurationSource source = null;
            IDictionary<string, string> properties = new Dictionary<string, string>();
            switch (version.ToLower()) {
                case "local":
                    
                        properties.Add(NHibernate.Cfg.Environment.ConnectionDriver, "NHibernate.Driver.FirebirdClientDriver");
                        properties.Add(NHibernate.Cfg.Environment.Dialect, "NHibernate.Dialect.FirebirdDialect");
                        properties.Add(NHibernate.Cfg.Environment.ConnectionProvider, "NHibernate.Connection.DriverConnectionProvider");
                        // Lower-cases the whole connection string and prefixes the localdb.fdb
                        // file name with the application folder. For example,
                        // "Database=LocalDB.fdb" becomes "database=" followed by the base
                        // directory and "LOCALDB.FDB".
                        properties.Add(NHibernate.Cfg.Environment.ConnectionString, connectionString.ToLower().Replace("localdb.fdb", AppDomain.CurrentDomain.BaseDirectory + "LOCALDB.FDB"));
                        properties.Add(NHibernate.Cfg.Environment.ReleaseConnections, "on_close");

                        // Maps query literals true and yes to 1, and false and no to 0.
                        properties.Add(NHibernate.Cfg.Environment.QuerySubstitutions, "true 1, false 0, yes 1, no 0");
                        properties.Add(NHibernate.Cfg.Environment.ProxyFactoryFactoryClass, "NHibernate.ByteCode.Castle.ProxyFactoryFactory, NHibernate.ByteCode.Castle");
                        properties.Add(NHibernate.Cfg.Environment.ShowSql, "true");
                        properties.Add(NHibernate.Cfg.Environment.Isolation, System.Data.IsolationLevel.ReadCommitted.ToString());
                        properties.Add("use_outer_join", "true");
                        break;
                    
                case "net":

                    if (string.IsNullOrEmpty(connectionString)) {
                        return false;
                    }
                    properties.Add(NHibernate.Cfg.Environment.ConnectionDriver, "NHibernate.Driver.SqlClientDriver");
                    properties.Add(NHibernate.Cfg.Environment.Dialect, "NHibernate.Dialect.MsSql2000Dialect");
                    properties.Add(NHibernate.Cfg.Environment.ConnectionProvider, "NHibernate.Connection.DriverConnectionProvider");
                    properties.Add(NHibernate.Cfg.Environment.ConnectionString, connectionString);
                    properties.Add(NHibernate.Cfg.Environment.ReleaseConnections, "on_close");
                    properties.Add(NHibernate.Cfg.Environment.ProxyFactoryFactoryClass, "NHibernate.ByteCode.Castle.ProxyFactoryFactory, NHibernate.ByteCode.Castle");
                    properties.Add(NHibernate.Cfg.Environment.ShowSql, "true");
                    properties.Add(NHibernate.Cfg.Environment.CommandTimeout, CommandTimeout.ToString());
                    break;
            }

            source = new InPlaceConfigurationSource();
            ((InPlaceConfigurationSource)source).Add(typeof(ActiveRecordBase), properties);

            // The handler gives each new holder a ThreadScopeInfo, so sessions and transaction
            // scopes are tracked per thread.
            ActiveRecordStarter.SessionFactoryHolderCreated += new SessionFactoryHolderDelegate(ActiveRecordStarter_SessionFactoryHolderCreated);

            try {
                // Registers every concrete ActiveRecordBase subclass in this assembly. Any
                // exception during start-up becomes a false return and is not rethrown.
                ActiveRecordStarter.Initialize(source, SearchActiveRecordTypes());
            }
            catch (Exception ex) {
                return false;
            }

            return true;
        }

        private static void ActiveRecordStarter_SessionFactoryHolderCreated(ISessionFactoryHolder holder)
        {
            holder.ThreadScopeInfo = new ThreadScopeInfo();
        }

        /// <summary>
        /// Adds a connection-string node to the ActiveRecordBase configuration only when none
        /// exists or its value is empty; an existing value is kept.
        /// </summary>
        private static void setConnectionString(IConfigurationSource source, string connectionString)
        {
            IConfiguration configMain = source.GetConfiguration(typeof(ActiveRecordBase));
            var con = configMain.Children.FirstOrDefault(node => node.Name == NHibernate.Cfg.Environment.ConnectionString);

            if (con == null || string.IsNullOrEmpty(con.Value))
            {
                configMain.Children.Add(new MutableConfiguration(NHibernate.Cfg.Environment.ConnectionString, connectionString));
            }
        }

        /// <summary>
        /// Scans only the executing assembly. Abstract classes and types that do not derive from
        /// ActiveRecordBase are left out.
        /// </summary>
        private static Type[] SearchActiveRecordTypes()
        {
            var ass = System.Reflection.Assembly.GetExecutingAssembly();
            List<Type> types = new List<Type>();

            foreach (var type in ass.GetTypes()) {
                if (!type.IsAbstract && type.IsSubclassOf(typeof(ActiveRecordBase)))
                    types.Add(type);
            }

            return types.ToArray();
        }

        /// <summary>
        /// Gives action a command that is created on the session connection and already enlisted in
        /// its transaction, so the caller only sets the text and parameters and executes it. A null
        /// action throws before any session is used.
        /// </summary>
        public static void ExecuteNativeSql(Action<IDbCommand> action)
        {
            if (action == null) {
                throw new ArgumentNullException("action");
            }

            ActiveRecordMediator.Execute(typeof(ActiveRecordBase), delegate(ISession session, object data) {
                var connection = session.Connection;

                var command = connection.CreateCommand();
                session.Transaction.Enlist(command);
                action(command);

                return null;
            }, null);
        }

        #region //Выполнение скриптов - sql,frbd

        private delegate IEnumerable<string> SplitMethod(string sqlScript);

        /// <summary>
        /// Splits on the platform newline, drops blank lines and lines starting with "--", and ends
        /// a batch at each line that reads GO in any case. For example, "A\r\nGO\r\nB" gives "A"
        /// and "B", each with a trailing newline. Text after the last GO forms a final batch, and
        /// two GO lines in a row yield an empty batch, which ExecuteNativeSql skips.
        /// </summary>
        private static IEnumerable<string> SplitSqlScript(string sqlScript)
        {
            List<string> sqlQueries = new List<string>();
            string[] strSplit = sqlScript.Split(new[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            StringBuilder query = new StringBuilder();

            foreach (string str in strSplit) {
                if (str.Trim().ToUpper() == "GO") {
                    sqlQueries.Add(query.ToString());
                    query = new StringBuilder();
                }
                else if (!str.Trim().StartsWith("--")) {
                    query.AppendLine(str);
                }
            }

            if (query.Length > 0) {
                sqlQueries.Add(query.ToString());
            }
            return sqlQueries;
        }

        private static IEnumerable<string> SplitFrbrdScript(string sqlScript)
        {
            // Firebird scripts use '^' as the statement terminator. The pieces are returned
            // untrimmed and include empty ones.
            return sqlScript.Split('^');
        }

        private static SplitMethod GetSplitMethod(bool isFirebird)
        {
            if (isFirebird) {
                return new SplitMethod(SplitFrbrdScript);
            }
            else {
                return new SplitMethod(SplitSqlScript);
            }
        } 

        #endregion

        /// <summary>
        /// Rewrites the version table only when the stored version is not above the given one. The
        /// delete, insert and region update run inside one TransactionScope. Firebird gets a fixed
        /// ID literal, and SQL Server gets newid().
        /// </summary>
        public static void UpdateSqlVersion(bool isFirebird, int version)
        {
            if (!CastleActiveRecord.IsUpdateNeeded(version)) {

                return;
            }

            using (new Castle.ActiveRecord.TransactionScope()) {
                if (isFirebird) {
                    ExecuteQuery("DELETE FROM RBD_VERSIONS");
                    ExecuteQuery(string.Format("INSERT INTO RBD_VERSIONS(ID, VER) VALUES ('\u0004???[vF??o??%?6', {0})",
                        version));
                    // Copies the first region in rbd_CurrentRegion into the new row. The SQL
                    // Server branch below uses 0 when that table is empty.
                    ExecuteQuery("UPDATE RBD_VERSIONS SET REGION = (SELECT FIRST 1 REGION FROM rbd_CurrentRegion)");
                }
                else {
                    ExecuteQuery("DELETE FROM RBD_VERSIONS");
                    ExecuteQuery(string.Format("INSERT INTO RBD_VERSIONS(ID, VER) VALUES (newid(), {0})", version));
                    ExecuteQuery("UPDATE rbd_Versions SET region = ISNULL((SELECT TOP 1 REGION FROM rbd_CurrentRegion), 0)");
                }
            }
        }

        /// <summary>
        /// Runs each non-blank statement in script order. Because ExecuteQuery rethrows, the first
        /// failing statement stops the rest.
        /// </summary>
        public static void ExecuteNativeSql(string command, bool isFirebird)
        {
            SplitMethod method = GetSplitMethod(isFirebird);

            foreach (string query in method(command)) {
                if (IsNotNullQuery(query)) {
                    ExecuteQuery(query);
                }
            }
        }

        private static bool IsNotNullQuery(string query)
        {
            // A statement made only of newlines and spaces counts as empty.
            var q = query.Replace(System.Environment.NewLine, string.Empty).Trim();

            return !string.IsNullOrEmpty(q);
        }

        public static void TransactionCommit()
        {
            ISession session = Castle.ActiveRecord.ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
            session.Transaction.Commit();
        }

        /// <summary>
        /// Each statement gets the 300-second timeout and is enlisted in the session transaction.
        /// On failure, the query and the error message go to the console and the log before the
        /// exception is rethrown.
        /// </summary>
        private static void ExecuteQuery(string query)
        {
            ISession session = Castle.ActiveRecord.ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
            try {
                var t = session.Connection.CreateCommand();
                t.CommandTimeout = CommandTimeout;
                t.CommandText = query;
                session.Transaction.Enlist(t);
                t.ExecuteNonQuery();
            }
            catch (Exception ex) {
                Console.WriteLine("Query:\n{0}", query);
                Console.WriteLine(ex.Message);

                Logger.GetLogger().Error("Query:\n" + query);
                Logger.GetLogger().Error("Ошибка SQL: " + ex.Message);

                throw;
            }
        }

        public static void KillReplication(bool isFirebird)
        {            
            ISession session = Castle.ActiveRecord.ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));            
            try {
                if (!isFirebird) {
                    // Runs on SQL Server only. It removes replication from the current database,
                    // doubling quotes in its name, and then drops the distributor. Errors are
                    // logged at Info level and swallowed, so the method returns normally.
                    var q2 = session.CreateSQLQuery(string.Format(@"exec sp_removedbreplication '{0}'", (session.Connection.Database ?? string.Empty).Replace("'", "''")));
                    q2.ExecuteUpdate();
                    var q3 = session.CreateSQLQuery(@"exec sp_dropdistributor @no_checks = 1, @ignore_distributor = 1;");
                    q3.ExecuteUpdate();
                }
            }
            catch(Exception ex) {
                Console.WriteLine(ex.Message);
                Logger.GetLogger().Info("Репликация >>>>SQL: " + ex.Message);
            }
        }

        /// <summary>
        /// True when the stored version is less than or equal to updateVersion. For example, with a
        /// stored version of 5, package 5 gives true and package 4 gives false. A failed read
        /// counts as version 0.
        /// </summary>
        public static bool IsUpdateNeeded(int updateVersion)
        {
            int newVersion = updateVersion;
            return GetCurrentDbVersion() <= newVersion;
        }

        /// <summary>
        /// Returns MAX(VER) from RBD_VERSIONS, or 0 when the result list is empty or the query
        /// throws.
        /// </summary>
        public static int GetCurrentDbVersion()
        {
            ISession session = Castle.ActiveRecord.ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));

            using (new Castle.ActiveRecord.TransactionScope()) {
                try {
                    string vSQL = "SELECT max(VER) FROM RBD_VERSIONS ";
                    List<int> dbVersions = new List<int>();
                    session.CreateSQLQuery(vSQL).List(dbVersions);
                    return dbVersions.Any() ? dbVersions.First() : 0;
                }
                catch (Exception) { return 0; }
            }
        }

        /// <summary>
        /// Runs the package's check query and reports an update as needed only when it returns no
        /// rows. A failing query prints its message and returns false.
        /// </summary>
        public static bool IsUpdateNeeded(string command)
        {
            ISession session = Castle.ActiveRecord.ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));

            using (new Castle.ActiveRecord.TransactionScope()) {
                try {
                    var result = new List<int>();
                    session.CreateSQLQuery(command).List(result);

                    return result.Count == 0;
                }
                catch (Exception ex) {
                    Console.WriteLine(ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the four date columns of every school and clears any value that DateTime.TryParse
        /// rejects under the current culture. For example, "31.02.2010" is cleared, while a valid
        /// date is kept. A row is rewritten only when at least one of its values was cleared.
        /// </summary>
        public static void UpdateIncorrectDates()
        {
            using (TransactionScope scope = new TransactionScope()) {
                var session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
                var result = session.CreateSQLQuery(@"SELECT 
	                                                            SchoolID,
	                                                            LicIssueDate,
	                                                            LicFinishingDate,
	                                                            AccCertIssueDate,
	                                                            AccCertFinishingDate
                                                            FROM rbd_Schools").List();
                foreach (var baze in result) {
                    var updateParams = baze as object[];
                    if (updateParams != null) {
                        bool changed = false;
                        // Index 0 holds SchoolID, so the checks start at 1.
                        for (int i = 1; i < updateParams.Length; i++) {
                            if (updateParams[i] != null) {
                                DateTime date;
                                if (!DateTime.TryParse(updateParams[i].ToString(), out date)) {
                                    updateParams[i] = null;
                                    changed = true;
                                }
                            }
                        }
                        if (changed) {
                            var sql = session.CreateSQLQuery(@"UPDATE rbd_Schools
                                                    SET LicIssueDate = :LicIssueDate,
	                                                    LicFinishingDate = :LicFinishingDate,
	                                                    AccCertIssueDate = :AccCertIssueDate,
	                                                    AccCertFinishingDate = :AccCertFinishingDate
                                                    where SchoolID = :SchoolID");
                            // The dates are bound as string parameters, and cleared values as
                            // null.
                            sql.SetParameter("LicIssueDate", updateParams[1], NHibernate.NHibernateUtil.String);
                            sql.SetParameter("LicFinishingDate", updateParams[2], NHibernate.NHibernateUtil.String);
                            sql.SetParameter("AccCertIssueDate", updateParams[3], NHibernate.NHibernateUtil.String);
                            sql.SetParameter("AccCertFinishingDate", updateParams[4], NHibernate.NHibernateUtil.String);
                            sql.SetParameter("SchoolID", updateParams[0]);
                            sql.UniqueResult();
                            // A commit is voted only after a row has actually been rewritten.
                            scope.VoteCommit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure rows 6 to 14 exist in RBDC_SCHOOLPROPERTIES. Each missing row is inserted
        /// with its id also used as its code, and existing rows are left untouched even if their
        /// names differ.
        /// </summary>
        public static void UpdateDictionarySchoolProperties()
        {
            var props = new Dictionary<int, string>
            {
                {6,"Федеральное государственное автономное образовательное учреждение"},
                {7,"Государственное автономное образовательное учреждение субъекта Федерации"},
                {8,"Муниципальное автономное образовательное учреждение"},
                {9,"Федеральное государственное бюджетное образовательное учреждение"},
                {10,"Государственное бюджетное образовательное учреждение субъекта Федерации"},
                {11,"Муниципальное бюджетное образовательное учреждение"},
                {12,"Федеральное государственное казенное образовательное учреждение"},
                {13,"Государственное казенное образовательное учреждение субъекта Федерации"},
                {14,"Муниципальное казенное образовательное учреждение"}
            };
            using (var scope = new TransactionScope()) {
                var session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
                foreach (var pair in props) {
                    var sqlGet = session.CreateSQLQuery("SELECT * FROM RBDC_SCHOOLPROPERTIES WHERE SCHOOLPROPERTYID = :Id");
                    sqlGet.SetParameter("Id", pair.Key);
                    // UniqueResult throws if more than one row has the same id.
                    var result = sqlGet.UniqueResult();
                    if (result == null) {
                        var sql = session.CreateSQLQuery(@"INSERT INTO RBDC_SCHOOLPROPERTIES (SCHOOLPROPERTYID, SCHOOLPROPERTYCODE, SCHOOLPROPERTYNAME)
								VALUES (:SchoolPropertyID, :SchoolPropertyCode, :SchoolPropertyName)");
                        sql.SetParameter("SchoolPropertyID", pair.Key);
                        sql.SetParameter("SchoolPropertyCode", pair.Key);
                        sql.SetParameter("SchoolPropertyName", pair.Value);
                        sql.ExecuteUpdate();
                        scope.VoteCommit();
                    }
                }
            }
        }

        /// <summary>
        /// Установка контекста для того, чтобы определить что нужно выполнить
        /// </summary>
        public static void SetSqlContext(string context)
        {
            try {
                // Stores the context string in SQL Server CONTEXT_INFO for this connection. Quotes
                // are doubled and null becomes empty, and the conversion to VARBINARY(128) keeps
                // at most 128 bytes.
                string query = string.Format(@"DECLARE @i VARBINARY(128)
                    SET @i = CONVERT(VARBINARY(128), '{0}')
                    SET CONTEXT_INFO @i", (context ?? string.Empty).Replace("'", "''"));

                var q = new Castle.ActiveRecord.Queries.SimpleQuery<int>(typeof(Version),
                                                                         Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                                                                         query);
                // Errors from this query are only logged and never rethrown.
                q.Execute();
            }
            catch (Exception ex) {
                Logger.GetLogger().Error(ex.Message, ex);
            }
        }
    }
}
