/*
 * Implements Castle ActiveRecord's ISessionFactoryHolder by handing out one shared
 * NHSessionFactory, resolved from WinsdorContainer on each access, instead of building a factory
 * per root type. Register records each root type's configuration in type2Conf, installs that
 * configuration on the shared factory and attaches the audit listener to it. GetRootType matches a
 * type's hierarchy against those records, and GetSessionFactory caches the shared factory under
 * the matched root in type2SessFactory. Creating a session requires an initialized thread scope,
 * while releasing and failing a session take different paths depending on whether a scope exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Scopes;
using RBD.Client.Components;
using TORNETOR.Client.Components;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Impl;
using RBD;

namespace TELBETEC.Client.Components
{
    /// <summary>
    /// Comente AR para poder usar nosso proprio o controlador de sessão
    /// </summary>
    public class NHibernateSessionManager : ISessionFactoryHolder
    {
        /// <summary>
        /// Keys are root types, generic type definitions or interfaces; Hashtable.Add throws on a
        /// duplicate key, so each root type can be registered once.
        /// </summary>
        private readonly Hashtable type2Conf = Hashtable.Synchronized(new Hashtable());
        private readonly Hashtable type2SessFactory = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// Serializes writes to type2SessFactory; it does not guard type2Conf.
        /// </summary>
        private readonly ReaderWriterLock readerWriterLock = new ReaderWriterLock();

        // Registration

        /// <summary>
        /// Handlers de eventos.
        /// </summary>
        public event RootTypeHandler OnRootTypeRegistered;

        /// <summary>
        /// Each call replaces the shared factory's Configuration, so the last registered cfg is
        /// what GetConfiguration returns for every type, even if Add then throws on a repeated
        /// rootType.
        /// </summary>
        public void Register(Type rootType, Configuration cfg)
        {
            SessionFactory.Configuration = cfg;
            type2Conf.Add(rootType, cfg);
            SetEventListeners(cfg);

            if (OnRootTypeRegistered != null)
                OnRootTypeRegistered(this, rootType);
        }

        /// <summary>
        /// A single AuditEventListener instance serves all five event types on this configuration.
        /// </summary>
        private static void SetEventListeners(Configuration cfg)
        {
            var handler = new AuditEventListener();
            cfg.SetListener(NHibernate.Event.ListenerType.PostInsert, handler);
            // NHibernate takes a listener only for the events whose interface it implements: the
            // audit listener's delete and stamping handlers are its pre-delete/insert/update ones.
            cfg.SetListener(NHibernate.Event.ListenerType.PreDelete, handler);
            cfg.SetListener(NHibernate.Event.ListenerType.PostUpdate, handler);
            cfg.SetListener(NHibernate.Event.ListenerType.PreInsert, handler);
            cfg.SetListener(NHibernate.Event.ListenerType.PreUpdate, handler);
        }

        // ISessionFactoryHolder methods

        public Configuration GetConfiguration(Type type)
        {
            // The type argument is ignored; every type gets the shared configuration.
            return SessionFactory.Configuration;            
        }

        public  Configuration[] GetAllConfigurations()
        {
            // The set removes configurations shared by several root types, so the array holds one
            // entry per distinct configuration.
            var distinctConfigs = new Iesi.Collections.HashedSet(type2Conf.Values);

            var arr = new Configuration[distinctConfigs.Count];
            distinctConfigs.CopyTo(arr, 0);

            return arr;
        }

        public ISessionFactory[] GetSessionFactories()
        {
            var list = new List<ISessionFactory>();
            foreach (var o in type2SessFactory.Values)
            {
                var sessionFactory = (ISessionFactory) o;
                list.Add(sessionFactory);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Whatever root is matched, the returned factory is the shared one; the map entry only
        /// records it for GetSessionFactories.
        /// </summary>
        public ISessionFactory GetSessionFactory(Type type)
        {
            var rootType = GetRootType(type);
            if (rootType == null)
                throw new ActiveRecordException(
                    "No configuration for ActiveRecord found in the type hierarchy -> " + type.FullName);

            readerWriterLock.AcquireReaderLock(-1);

            try
            {
                // The upgrade cookie restores the reader lock in the inner finally, and the outer
                // finally then releases it, so the lock is fully released even if resolving the
                // factory throws.
                var cookie = readerWriterLock.UpgradeToWriterLock(-1);

                try
                {
                    var sessFactory = SessionFactory.SessionFactory;
                    type2SessFactory[rootType] = sessFactory;
                    return sessFactory;
                }
                finally
                {
                    readerWriterLock.DowngradeFromWriterLock(ref cookie);
                }
            }
            finally
            {
                readerWriterLock.ReleaseReaderLock();
            }
        }

        public void RegisterSessionFactory(ISessionFactory sessionFactory, Type baseType)
        {
            readerWriterLock.AcquireWriterLock(-1);
            try
            {
                type2SessFactory[baseType] = sessionFactory;
            }
            finally
            {
                readerWriterLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so concurrent CreateSession calls run one at a
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public ISession CreateSession(Type type)
        {
            if (ThreadScopeInfo.HasInitializedScope)
                return SessionFactory.CreateScopeSession(type);
            else
                throw new Exception("ThreadScopeInfo должен быть инициализирован");
        }

        /// <summary>
        /// For DatSchemeVersions, the walk checks DatSchemeVersions itself, then its base
        /// ActiveRecordBase&lt;DatSchemeVersions&gt;'s definition ActiveRecordBase&lt;&gt; and
        /// interfaces, then that base itself on the next pass, and so on until object; with no
        /// match it falls back to ActiveRecordBase.
        /// </summary>
        public Type GetRootType(Type type)
        {
            while (type != typeof (object))
            {
                if (type2Conf.ContainsKey(type))
                {
                    return type;
                }
                type = type.BaseType;
                if (type.IsGenericType)
                {
                    var genericTypeDefinition = type.GetGenericTypeDefinition();
                    if (type2Conf.ContainsKey(genericTypeDefinition))
                    {
                        return genericTypeDefinition;
                    }
                }
                foreach (var type2 in type.GetInterfaces())
                {
                    if (type2Conf.ContainsKey(type2))
                    {
                        return type2;
                    }
                }
            }
            return typeof (ActiveRecordBase);
        }

        public void ReleaseSession(ISession session)
        {
            // Without a scope the caller owns the session: pending changes are flushed and the
            // finally disposes it even if Flush throws.
            if (!ThreadScopeInfo.HasInitializedScope)
            {
                try
                {
                    session.Flush();
                }
                finally
                {
                    session.Dispose();
                }
                return;
            }

            // With a scope the session is left open, since the scope manages its lifetime.
            if (session != null && session.IsOpen)
            {
                var im = session as SessionImpl;
                if (im != null)
                {
                    // Verifica se tem alguma alteração na sessão convidada!!!
                    if (((im.ActionQueue.InsertionsCount + im.ActionQueue.UpdatesCount + im.ActionQueue.DeletionsCount + im.ActionQueue.CollectionCreationsCount + im.ActionQueue.CollectionRemovalsCount + im.ActionQueue.CollectionUpdatesCount) > 0))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Inside a scope the scope decides how to handle the failure; otherwise Clear discards
        /// pending changes and loaded entities but keeps the session usable.
        /// </summary>
        public void FailSession(ISession session)
        {
            // Limpa a sessão
            if (ThreadScopeInfo.HasInitializedScope)
            {
                var scope = ThreadScopeInfo.GetRegisteredScope();
                scope.FailSession(session);
            }
            else
            {
                if (session != null && session.IsOpen)
                    session.Clear();
            }
        }

        public IThreadScopeInfo ThreadScopeInfo
        {
            get { return SessionFactory.ThreadScopeInfo; }
            // The setter writes to both the ThreadScopeAccessor singleton and the shared factory
            // while the getter reads only the factory, so both assignments are needed to keep them
            // in step.
            set
            {
                // Apenas por conta do expurgo automatico nas transacoes
                ThreadScopeAccessor.Instance.ScopeInfo = value;
                SessionFactory.ThreadScopeInfo = value;
            }
        }

        /// <summary>
        /// Resolved on every access, so separate reads return the same object only if the container
        /// registers NHSessionFactory as a singleton.
        /// </summary>
        protected static NHSessionFactory SessionFactory
        {
            get { return WinsdorContainer.GetContainer.Resolve<NHSessionFactory>(); }
        }
    }
}
