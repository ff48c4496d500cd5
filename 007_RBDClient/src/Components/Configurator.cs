/*
 * Holds the client's connection settings, built once by the static constructor from net.xml or
 * local.xml and, in the net mode, from the config service's connection string. The app setting
 * Version picks the mode: "net" keeps the string in a SqlConnectionStringBuilder whose parts the
 * other members read and edit, otherwise a plain string is kept as read. GetConfigurationSource
 * writes the current or a given string into the one shared ActiveRecord configuration source and
 * returns that source, so earlier edits reach every later call.
 */
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;
using Castle.Core.Configuration;
using RBD.Client.Components.Version;
using RBD.Common.Interfaces;

namespace RBD.Client.Components
{
    public static class Configurator
    {
        /// <summary>
        /// Used only when IsNetVersion is false.
        /// </summary>
        private static string _localConnectionString;
        /// <summary>
        /// Assigned only when IsNetVersion is true, so the members that read it directly, such as
        /// ServerName or ChangeDatabase, need the net mode.
        /// </summary>
        private static SqlConnectionStringBuilder _sqlConnectionStringBuilder;
        /// <summary>
        /// Created once at startup; GetConfigurationSource edits its tree and returns this same
        /// instance.
        /// </summary>
        private static IConfigurationSource _configurationSource;

        /// <summary>
        /// Версия базы данных, из которой будет произведен импорт
        /// </summary>
        public static int ImportedVersion { get; set; }

        /// <summary>
        /// Имя логина пользователя
        /// </summary>
        public static string UserLogin { get; private set; }

        /// <summary>
        /// Параметр, определяющий строка подключения содержит только строку подключения,
        /// или еще параметры используемые формированием строки подключения
        /// </summary>
        public static bool IsPlainConnectionString { get; private set; }


        /// <summary>
        /// Runs before any member is first used, so both the connection string and the
        /// configuration source exist by then.
        /// </summary>
        static Configurator()
        {
            InitializeConnectionString();
        }

        public static string CurrentConnectionString
        {
            get
            {
                if (IsNetVersion())
                {
                    return _sqlConnectionStringBuilder.ConnectionString;
                }
                return _localConnectionString;
            }
            set
            {
                // Set by Components.CastleActiveRecord (the xml's string before app.config's), which the start doesn't use:
                // Initializer starts Components.Castle.CastleActiveRecord, whose source gets this string through
                // GetConfigurationSource (the connection editor's before the xml's, with the login's user and password).
                if (IsNetVersion())
                {
                    // A new builder replaces the old one, so changes made by ChangeDatabase or
                    // SetUserPassword are lost unless the new string carries them; the application
                    // name is applied again.
                    _sqlConnectionStringBuilder = new SqlConnectionStringBuilder(value);
                    _sqlConnectionStringBuilder.ApplicationName = VersionHelper.GetApplicationName();
                }
                else
                {
                    _localConnectionString = value;
                }
            }
        }

        /// <summary>
        /// Copies only five keys into a fresh builder, so the application name and any other
        /// keyword of the current string are left out.
        /// </summary>
        public static string GetConnectionStringWithoutAppName()
        {
            if (IsNetVersion())
            {
                return new SqlConnectionStringBuilder
                {
                    DataSource = _sqlConnectionStringBuilder.DataSource,
                    InitialCatalog = _sqlConnectionStringBuilder.InitialCatalog,
                    UserID = _sqlConnectionStringBuilder.UserID,
                    Password = _sqlConnectionStringBuilder.Password,
                    IntegratedSecurity = _sqlConnectionStringBuilder.IntegratedSecurity
                }.ConnectionString;
            }
            return _localConnectionString;
        }

        public static string ServerName
        {
            get
            {
                return _sqlConnectionStringBuilder.DataSource;
            }
        }

        public static string DatabaseName
        {
            get
            {
                return _sqlConnectionStringBuilder.InitialCatalog;
            }
        }

        /// <summary>
        /// Позволяет сменить базу данных. Используется для чтения файла обновлений.
        /// </summary>
        public static void ChangeDatabase(string databaseName)
        {
            // Only the catalog changes; the new name shows up in CurrentConnectionString and in
            // the next GetConfigurationSource.
            _sqlConnectionStringBuilder.InitialCatalog = databaseName;
        }

        public static void ChangeConnection(string connectionString)
        {
            // Setting ConnectionString re-parses the whole string, so the startup application name
            // stays only if this string has one.
            _sqlConnectionStringBuilder.ConnectionString = connectionString;
        }

        public static void SetUserPassword(string userName, string password)
        {
            _sqlConnectionStringBuilder.UserID = userName;
            _sqlConnectionStringBuilder.Password = password;
        }

        public static void SetUserLogin(string userLogin)
        {
            UserLogin = userLogin;
        }

        public static string SqlUserName
        {
            get
            {
                return _sqlConnectionStringBuilder.UserID;
            }
        }

        public static string SqlUserPassword
        {
            get
            {
                return _sqlConnectionStringBuilder.Password;
            }
        }


        private static string GetConfigurationFileName()
        {
            return IsNetVersion() ? "net.xml" : "local.xml";
        }

        public static bool IsNetVersion()
        {
            // A missing Version key becomes an empty string, which selects the local mode.
            var versionType = ConfigurationManager.AppSettings["Version"] ?? "";
            // Case is ignored, so "NET" selects the net mode, but " net" with a space does not;
            // the setting is read again on each call.
            return versionType.ToLower() == "net";
        }

        /// <summary>
        /// Формирует строку подключения и возвращает источник конфигурации
        /// </summary>
        public static IConfigurationSource
            GetConfigurationSource()
        {
            var root = _configurationSource.GetConfiguration(typeof(ActiveRecordBase));
            var connectionNode =
             root.Children.FirstOrDefault(node => node.Name == "connection.connection_string");

            if (connectionNode != null)
            {
                // Removing the existing entry before adding stops repeated calls from piling up
                // connection-string nodes.
                root.Children.Remove(connectionNode);
            }

            // Read at call time, so the latest ChangeDatabase, SetUserPassword or setter change is
            // included.
            root.Children.Add(new MutableConfiguration("connection.connection_string", CurrentConnectionString));

            return _configurationSource;
        }

        /// <summary>
        /// Changes the same shared source, so a later parameterless call writes
        /// CurrentConnectionString back over this string.
        /// </summary>
        public static IConfigurationSource GetConfigurationSource(string connectionString)
        {
            var root = _configurationSource.GetConfiguration(typeof(ActiveRecordBase));
            var connectionNode =
             root.Children.FirstOrDefault(node => node.Name == "connection.connection_string");

            if (connectionNode != null)
            {
                root.Children.Remove(connectionNode);
            }

            root.Children.Add(new MutableConfiguration("connection.connection_string", connectionString));

            return _configurationSource;
        }

        private static void InitializeConnectionString()
        {
            string configFileName = GetConfigurationFileName();
            _configurationSource = new XmlConfigurationSource(configFileName);
            var root = _configurationSource.GetConfiguration(typeof(ActiveRecordBase));

            // Строка подключения только внутри source конфигурации.
            var connectionNode =
             root.Children.FirstOrDefault(node => node.Name == "connection.connection_string");
            // True when the xml itself has a connection_string entry.
            IsPlainConnectionString = connectionNode != null;

            var initConnection = connectionNode != null ? connectionNode.Value : string.Empty;

            // Пытаемся взять строку из конфига
            if (IsNetVersion())
            {
                var configConnection = ConfigService().AppConfigConnectionString;
                // A non-empty config service string wins; otherwise the xml value is used, which
                // is empty when the xml has no such node.
                var connectionString = !string.IsNullOrEmpty(configConnection) ? configConnection : initConnection;

                _sqlConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
                _sqlConnectionStringBuilder.ApplicationName = VersionHelper.GetApplicationName();
            }
            else
            {
                _localConnectionString = initConnection;
            }
        }

        private static IConfigService ConfigService()
        {
            // Resolved from the container on each call, so in the net mode IConfigService must be
            // registered before the static constructor runs.
            return WinsdorContainer.GetContainer.Resolve<IConfigService>();
        }
    }
}
