// Stand-in for Castle ActiveRecord's default session factory holder (used when the configuration
// names none, as in 001 and 008): one NHibernate configuration and session factory per root
// type, sessions from the registered scope when there is one.
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Cfg;

namespace Castle.ActiveRecord.Framework
{
    public class SessionFactoryHolder : ISessionFactoryHolder
    {
        private readonly Dictionary<Type, Configuration> type2Conf = new Dictionary<Type, Configuration>();
        private readonly Dictionary<Type, ISessionFactory> type2SessFactory = new Dictionary<Type, ISessionFactory>();
        private readonly object syncLock = new object();
        private IThreadScopeInfo threadScopeInfo;

        public event RootTypeHandler OnRootTypeRegistered;

        public void Register(Type rootType, Configuration cfg)
        {
            lock (syncLock)
                type2Conf.Add(rootType, cfg);
            if (OnRootTypeRegistered != null)
                OnRootTypeRegistered(this, rootType);
        }

        public Configuration GetConfiguration(Type type)
        {
            Configuration cfg;
            lock (syncLock)
                return type2Conf.TryGetValue(GetRootType(type), out cfg) ? cfg : null;
        }

        public Configuration[] GetAllConfigurations()
        {
            lock (syncLock)
                return type2Conf.Values.Distinct().ToArray();
        }

        public ISessionFactory[] GetSessionFactories()
        {
            lock (syncLock)
                return type2SessFactory.Values.Distinct().ToArray();
        }

        /// <summary>The root type's session factory, built from its configuration on first use.</summary>
        public ISessionFactory GetSessionFactory(Type type)
        {
            Type rootType = GetRootType(type);
            lock (syncLock)
            {
                ISessionFactory factory;
                if (type2SessFactory.TryGetValue(rootType, out factory))
                    return factory;
                Configuration cfg;
                if (!type2Conf.TryGetValue(rootType, out cfg))
                    throw new ActiveRecordException("No configuration for ActiveRecord found in the type hierarchy -> " + type.FullName);
                factory = cfg.BuildSessionFactory();
                type2SessFactory[rootType] = factory;
                return factory;
            }
        }

        public void RegisterSessionFactory(ISessionFactory sessionFactory, Type baseType)
        {
            lock (syncLock)
                type2SessFactory[baseType] = sessionFactory;
        }

        /// <summary>Inside a scope the scope's session for the factory; outside, a new session.</summary>
        public ISession CreateSession(Type type)
        {
            ISessionFactory factory = GetSessionFactory(type);
            if (threadScopeInfo == null || !threadScopeInfo.HasInitializedScope)
                return factory.OpenSession();

            ISessionScope scope = threadScopeInfo.GetRegisteredScope();
            if (scope.IsKeyKnown(factory))
                return scope.GetSession(factory);

            ISession session = scope.OpenSession(factory);
            try
            {
                scope.RegisterSession(factory, session);
            }
            catch
            {
                session.Dispose();
                throw;
            }
            return session;
        }

        /// <summary>The type itself or the nearest base type (or its generic definition) with a configuration; ActiveRecordBase otherwise.</summary>
        public Type GetRootType(Type type)
        {
            lock (syncLock)
            {
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    if (type2Conf.ContainsKey(t))
                        return t;
                    if (t.IsGenericType && type2Conf.ContainsKey(t.GetGenericTypeDefinition()))
                        return t.GetGenericTypeDefinition();
                }
            }
            return typeof(ActiveRecordBase);
        }

        /// <summary>A session made outside any scope is flushed and closed; a scope closes its own.</summary>
        public void ReleaseSession(ISession session)
        {
            if (threadScopeInfo != null && threadScopeInfo.HasInitializedScope)
                return;
            try
            {
                if (session.IsOpen)
                    session.Flush();
            }
            finally
            {
                session.Dispose();
            }
        }

        public void FailSession(ISession session)
        {
            if (threadScopeInfo != null && threadScopeInfo.HasInitializedScope)
            {
                threadScopeInfo.GetRegisteredScope().FailSession(session);
            }
            else if (session != null && session.IsOpen)
            {
                session.Clear();
            }
        }

        public IThreadScopeInfo ThreadScopeInfo
        {
            get { return threadScopeInfo; }
            set
            {
                Scopes.ThreadScopeAccessor.Instance.ScopeInfo = value;
                threadScopeInfo = value;
            }
        }
    }
}
