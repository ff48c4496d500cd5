// Stand-in for Castle ActiveRecord's framework contracts. ISessionFactoryHolder and
// IThreadScopeInfo carry exactly the members that the project's NHibernateSessionManager and
// ThreadScopeInfo (007) implement.
using System;
using System.Collections;
using Castle.Core.Configuration;
using NHibernate;
using NHibernate.Cfg;

namespace Castle.ActiveRecord.Framework
{
    /// <summary>Raised when a root type gets its configuration.</summary>
    public delegate void RootTypeHandler(object sender, Type rootType);

    /// <summary>Keeps the NHibernate configurations and session factories, and hands out sessions.</summary>
    public interface ISessionFactoryHolder
    {
        event RootTypeHandler OnRootTypeRegistered;

        void Register(Type rootType, Configuration cfg);

        Configuration GetConfiguration(Type type);

        Configuration[] GetAllConfigurations();

        ISessionFactory[] GetSessionFactories();

        ISessionFactory GetSessionFactory(Type type);

        void RegisterSessionFactory(ISessionFactory sessionFactory, Type baseType);

        ISession CreateSession(Type type);

        Type GetRootType(Type type);

        void ReleaseSession(ISession session);

        void FailSession(ISession session);

        IThreadScopeInfo ThreadScopeInfo { get; set; }
    }

    /// <summary>The stack of open scopes (SessionScope, TransactionScope, ...).</summary>
    public interface IThreadScopeInfo
    {
        Stack CurrentStack { get; }

        void RegisterScope(ISessionScope scope);

        ISessionScope GetRegisteredScope();

        void UnRegisterScope(ISessionScope scope);

        bool HasInitializedScope { get; }
    }

    /// <summary>Where the ActiveRecord settings come from.</summary>
    public interface IConfigurationSource
    {
        /// <summary>The settings (NHibernate properties as children) for a root type; null when none.</summary>
        IConfiguration GetConfiguration(Type type);

        /// <summary>The ISessionFactoryHolder class to use; null for the default.</summary>
        Type SessionFactoryHolderImplementation { get; }

        /// <summary>The IThreadScopeInfo class to use; null for the default.</summary>
        Type ThreadScopeInfoImplementation { get; }
    }

    [Serializable]
    public class ActiveRecordException : Exception
    {
        public ActiveRecordException(string message) : base(message)
        {
        }

        public ActiveRecordException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class ScopeMachineryException : ActiveRecordException
    {
        public ScopeMachineryException(string message) : base(message)
        {
        }
    }
}

namespace Castle.ActiveRecord
{
    using Castle.ActiveRecord.Framework;

    /// <summary>Runs against an open session.</summary>
    public delegate object NHibernateDelegate(ISession session, object instance);

    public delegate void SessionFactoryHolderDelegate(ISessionFactoryHolder holder);

    /// <summary>Thrown when an entity with the given key is not there.</summary>
    [Serializable]
    public class NotFoundException : ActiveRecordException
    {
        public NotFoundException(string message) : base(message)
        {
        }

        public NotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
