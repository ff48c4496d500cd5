/*
 * Starts Castle ActiveRecord for the concrete ActiveRecordBase subclasses found in the executing
 * assembly, reading configuration from the default source or from a given connection string.
 * Before starting, each Initialize overload subscribes a handler so each session factory holder
 * created gets its thread scope from the Windsor container. Failures are logged and rethrown, so a
 * true result means start-up succeeded.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;

namespace RBD.Client.Components.Castle
{
	public class CastleActiveRecord
	{
		public static bool Initialize()
		{
			// Subscribed before ActiveRecordStarter.Initialize so the holder created during
			// start-up already receives the handler; each call to Initialize adds another
			// subscription.
			ActiveRecordStarter.SessionFactoryHolderCreated += ActiveRecordStarter_SessionFactoryHolderCreated;
			try
			{
				var source = Configurator.GetConfigurationSource();
				Type[] types = SearchActiveRecordTypes();
				ActiveRecordStarter.Initialize(source, types);
			}
			catch (Exception ex)
			{
				var log = Logger.GetLogger();
				log.Error("ActiveRecordStarter", ex);
				throw;
			}
			return true;
		}

		public static bool Initialize(string connectionString)
		{
			ActiveRecordStarter.SessionFactoryHolderCreated += ActiveRecordStarter_SessionFactoryHolderCreated;
			try
			{
				var source = Configurator.GetConfigurationSource(connectionString);
				Type[] types = SearchActiveRecordTypes();
				ActiveRecordStarter.Initialize(source, types);
			}
			catch (Exception ex)
			{
				var log = Logger.GetLogger();
				log.Error("ActiveRecordStarter", ex);
				throw;
			}
			return true;
		}

		static void ActiveRecordStarter_SessionFactoryHolderCreated(ISessionFactoryHolder holder)
		{
			holder.ThreadScopeInfo = CurrentSessionScope;
		}

		protected static IThreadScopeInfo CurrentSessionScope
		{
			get
			{
				return WinsdorContainer.GetContainer.Resolve<IThreadScopeInfo>();
			}
		}

		private static Type[] SearchActiveRecordTypes()
		{
			Assembly asm = Assembly.GetExecutingAssembly();
			Logger.GetLogger().InfoFormat("assembly {0}", asm.FullName);
			List<Type> types = new List<Type>();
			foreach (Type type in asm.GetTypes())
			{
				// Only concrete subclasses are registered; abstract bases are left out of the type
				// list.
				if (!type.IsAbstract && type.IsSubclassOf(typeof(ActiveRecordBase)))
				{
					types.Add(type);
				}
			}
			return types.ToArray();
		}
	}
}
