/*
 * Starts Castle ActiveRecord for the client and lets other code run raw SQL through its NHibernate
 * session. Initialize picks an XML configuration source from the "Version" app setting and settles
 * the connection string in that source. It then hooks the session factory holder so sessions use a
 * container-supplied thread scope, and registers every concrete ActiveRecord type found in this
 * assembly. ExecuteNativeSql then hands callers a command bound to the current session's
 * connection and transaction. Both the connection string and the thread scope come from the
 * Windsor container, so the container must be configured before Initialize runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;
using NHibernate;
using RBD.Client.Domain;
using RBD.Common.Interfaces;

namespace RBD.Client.Components
{
    public class CastleActiveRecord
    {
        /// <summary>
        /// Инициализация ActiveRecord
        /// </summary>
        /// <returns></returns>
        public static bool Initialize()
        {
            // The value is lower-cased before the switch, so "NET" or "Net" selects net.xml. A
            // missing setting becomes an empty string and, like "local" or any unknown value,
            // falls to local.xml.
            string versionVariant = System.Configuration.ConfigurationManager.AppSettings["Version"];

            if (versionVariant == null)
                versionVariant = "";

            IConfigurationSource source;

            switch (versionVariant.ToLower())
            {
                case "net":
                    source = new XmlConfigurationSource("net.xml");
                    break;
                case "local":
                    source = new XmlConfigurationSource("local.xml");

                    break;
                default:
                    source = new XmlConfigurationSource("local.xml");
                    break;
            }
            
            // The connection string is written into the source before ActiveRecordStarter reads
            // it, so the framework starts with the resolved value.
            setConnectionString(source);

            // The handler is attached before ActiveRecordStarter.Initialize so it is already in
            // place when startup creates the session factory holder.
            ActiveRecordStarter.SessionFactoryHolderCreated += ActiveRecordStarter_SessionFactoryHolderCreated;

            try
            {
                // A failure here, including one rethrown by the type scan, is logged and reported
                // only as false, so callers must check the result before using the database.
                ActiveRecordStarter.Initialize(source,SearchActiveRecordTypes());
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error("ActiveRecordStarter",ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Устанавливает строку подключения. (Из xml.config(если задана) или из app.config)
        /// </summary>
        /// <param name="source"></param>
        private static void setConnectionString(IConfigurationSource source)
        {
            // The connection string node of the ActiveRecordBase section wins when it is present
            // and non-empty. Otherwise the app.config string from the config service is used and
            // written back into the section.
            var configForActiveRecord=source.GetConfiguration(typeof(ActiveRecordBase));

            var connectioStringNode = configForActiveRecord.Children.FirstOrDefault(node => node.Name == "connection.connection_string");

            Configurator.CurrentConnectionString = (connectioStringNode != null && !string.IsNullOrEmpty(connectioStringNode.Value))
                                                       ? connectioStringNode.Value
                                                       : ConfigService().AppConfigConnectionString;
            if (connectioStringNode == null || string.IsNullOrEmpty(connectioStringNode.Value))
            {
                // An existing but empty node is removed before a new one is added, so the section
                // holds a single node and the lookup below reads the filled value.
                if (connectioStringNode != null)
                    configForActiveRecord.Children.Remove(connectioStringNode);
                configForActiveRecord.Children.
                    Add(new global::Castle.Core.Configuration.MutableConfiguration("connection.connection_string",
                    Configurator.CurrentConnectionString));
            }

            // The config service receives the same string that ActiveRecord will connect with,
            // whichever of the two sources it came from.
            ConfigService().ConnectionString = configForActiveRecord.Children["connection.connection_string"].Value;
        }

        /// <summary>
        /// Обработчик события создания ActiveRecordStarter.SessionFactoryHolderCreated
        /// Используется для реализации отдельной сессии на каджый асинхронный процесс
        /// </summary>
        /// <param name="holder"></param>
        private static void ActiveRecordStarter_SessionFactoryHolderCreated(ISessionFactoryHolder holder)
        {
            // Every session factory holder created at startup shares the thread scope resolved
            // from the container, which decides how sessions are kept per asynchronous task.
            holder.ThreadScopeInfo = CurrentSessionScope;
        }

        /// <summary>
        /// Хранилище сессии. Для каждой асинхронной задачи собственное значение
        /// </summary>
        protected static IThreadScopeInfo CurrentSessionScope
        {
            // The scope is resolved from the container on each access, so the container must be
            // configured before the holder is created.
            get { return WinsdorContainer.GetContainer.Resolve<IThreadScopeInfo>(); }
        }

        /// <summary>
        /// Поиск классов с наследованием от ActiveRecordBase (для регистрации в ActiveRecord)
        /// </summary>
        /// <returns></returns>
        private static Type[] SearchActiveRecordTypes()
        {
            Assembly assembly=Assembly.GetExecutingAssembly(); 

            Logger.GetLogger().InfoFormat("assembly {0}",assembly.FullName);

            var types=new List<Type>();

            try
            {
                foreach (var type in assembly.GetTypes())
                {
                    // IsSubclassOf also matches indirect descendants. Abstract bases are left out,
                    // so only concrete record types are registered.
                    if (!type.IsAbstract && type.IsSubclassOf(typeof(ActiveRecordBase)))
                    {
                        types.Add(type);    
                    }
                }

            }
            catch (Exception ex)
            {
                
                Logger.GetLogger().Error("Activerecord init error", ex);
                // The bare rethrow keeps the original stack trace, and Initialize catches the
                // exception and returns false.
                throw ;
            }
            

            return types.ToArray();
        }

        /// <summary>
        /// Операции с БД через дапнопские команды
        /// </summary>
        /// <param name="action"></param>
        public static void ExecuteNativeSql(Action<IDbCommand> action)
        {
            if(action==null)
                throw new ArgumentNullException("action");
            
            // The delegate runs against the session that ActiveRecordMediator opens for
            // ActiveRecordBase, and its null result is ignored.
            ActiveRecordMediator.Execute(typeof(ActiveRecordBase), delegate(ISession session, object data)
                                                                       {
                                                                           IDbConnection connection = session.Connection;

                                                                           IDbCommand command = connection.CreateCommand();

                                                                           // The command is enlisted in the session's
                                                                           // transaction so the caller's SQL commits or rolls
                                                                           // back with it. The cast requires the provider's
                                                                           // command to derive from DbCommand.
                                                                           session.Transaction.Enlist((System.Data.Common.DbCommand)command);

                                                                           action(command);

                                                                           return null;
                                                                       }, null);
        }

        private static IConfigService ConfigService()
        {
            return WinsdorContainer.GetContainer.Resolve<IConfigService>();
        }
    }
}
