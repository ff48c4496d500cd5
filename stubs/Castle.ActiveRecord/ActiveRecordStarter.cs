// Stand-in for Castle ActiveRecord's ActiveRecordStarter: makes the session factory holder, lets
// the program set it up (SessionFactoryHolderCreated), and registers for each root type an
// NHibernate 5 configuration built from the settings and from the entities' attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;
using Castle.ActiveRecord.Framework.Internal;
using Castle.ActiveRecord.Framework.Scopes;
using Castle.Core.Configuration;
using NHibernate.Cfg;

namespace Castle.ActiveRecord
{
    public static class ActiveRecordStarter
    {
        private static readonly object syncLock = new object();

        /// <summary>Raised by Initialize once the holder exists, before any configuration is registered.</summary>
        public static event SessionFactoryHolderDelegate SessionFactoryHolderCreated;

        /// <summary>
        /// Maps the given ActiveRecord types (those with [ActiveRecord]) and registers the
        /// configurations. The database is not reached here: session factories are built when a
        /// session is first asked for.
        /// </summary>
        public static void Initialize(IConfigurationSource source, params Type[] types)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            lock (syncLock)
            {
                ISessionFactoryHolder holder = source.SessionFactoryHolderImplementation != null
                    ? (ISessionFactoryHolder)Activator.CreateInstance(source.SessionFactoryHolderImplementation)
                    : new SessionFactoryHolder();
                holder.ThreadScopeInfo = source.ThreadScopeInfoImplementation != null
                    ? (IThreadScopeInfo)Activator.CreateInstance(source.ThreadScopeInfoImplementation)
                    : new ThreadScopeInfo();

                if (SessionFactoryHolderCreated != null)
                    SessionFactoryHolderCreated(holder);

                var rootTypes = InPlaceConfigurationSource.GetRootTypes(source).ToList();
                if (!rootTypes.Contains(typeof(ActiveRecordBase)))
                    rootTypes.Add(typeof(ActiveRecordBase));

                var modelTypes = (types ?? new Type[0]).Where(t => t != null && MappingBuilder.IsMapped(t)).ToList();
                var configurations = new List<KeyValuePair<Type, Configuration>>();
                foreach (Type rootType in rootTypes)
                {
                    IConfiguration settings = source.GetConfiguration(rootType);
                    if (settings == null)
                    {
                        if (rootType != typeof(ActiveRecordBase))
                            continue;
                        throw new ActiveRecordException("No configuration was given for ActiveRecordBase");
                    }

                    var cfg = new Configuration();
                    foreach (var pair in SettingsTranslator.Translate(settings))
                        cfg.SetProperty(pair.Key, pair.Value);

                    var ownTypes = modelTypes.Where(t => RootOf(t, rootTypes) == rootType).ToList();
                    foreach (string hbm in new MappingBuilder(ownTypes, cfg.Properties.ContainsKey(NHibernate.Cfg.Environment.CacheProvider)).Build())
                        cfg.AddXmlString(hbm);
                    // Checks the mappings now, without reaching the database.
                    cfg.BuildMappings();
                    configurations.Add(new KeyValuePair<Type, Configuration>(rootType, cfg));
                }

                foreach (var pair in configurations)
                    holder.Register(pair.Key, pair.Value);

                ActiveRecordMediator.Holder = holder;
            }
        }

        private static Type RootOf(Type type, List<Type> rootTypes)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (rootTypes.Contains(t) || (t.IsGenericType && rootTypes.Contains(t.GetGenericTypeDefinition())))
                    return rootTypes.Contains(t) ? t : t.GetGenericTypeDefinition();
            }
            return typeof(ActiveRecordBase);
        }
    }
}
