using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using NHibernate;
using NHibernate.Cfg;

namespace TORNETOR.Client.Components
{
    /// <summary>
    /// Фабрика сессий клиента (одна на приложение, из контейнера): строит ISessionFactory по
    /// конфигурации, которую регистрирует держатель сессий (NHibernateSessionManager), и отдаёт
    /// сессию текущего скоупа ThreadScopeInfo.
    /// </summary>
    public class NHSessionFactory
    {
        private readonly object _syncRoot = new object();
        private Configuration _configuration;
        private ISessionFactory _sessionFactory;
        private ITransaction _transaction;

        /// <summary>
        /// Конфигурация NHibernate; новая конфигурация сбрасывает построенную фабрику.
        /// </summary>
        public Configuration Configuration
        {
            get { return _configuration; }
            set
            {
                lock (_syncRoot)
                {
                    _configuration = value;
                    _sessionFactory = null;
                }
            }
        }

        public IThreadScopeInfo ThreadScopeInfo { get; set; }

        public ISessionFactory SessionFactory
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_sessionFactory == null)
                    {
                        if (_configuration == null)
                        {
                            throw new ActiveRecordException("NHibernate configuration is not registered yet");
                        }
                        _sessionFactory = _configuration.BuildSessionFactory();
                    }
                    return _sessionFactory;
                }
            }
        }

        /// <summary>
        /// Сессия текущего скоупа
        /// </summary>
        public ISession Session
        {
            get { return CreateScopeSession(typeof(ActiveRecordBase)); }
        }

        /// <summary>
        /// Сессия зарегистрированного скоупа: уже открытая в нём или новая, которую скоуп берёт себе.
        /// </summary>
        public ISession CreateScopeSession(Type type)
        {
            var factory = SessionFactory;
            var scope = ThreadScopeInfo.GetRegisteredScope();
            if (scope.IsKeyKnown(factory))
            {
                return scope.GetSession(factory);
            }
            var session = scope.OpenSession(factory);
            scope.RegisterSession(factory, session);
            return session;
        }

        /// <summary>
        /// Начать транзакцию в сессии текущего скоупа.
        /// </summary>
        public void OpenTransaction()
        {
            _transaction = Session.BeginTransaction();
        }

        /// <summary>
        /// Начать транзакцию; без force уже открытая транзакция остаётся в силе.
        /// </summary>
        public void OpenTransaction(bool force)
        {
            if (!force && _transaction != null && _transaction.IsActive)
                return;
            OpenTransaction();
        }

        public void CommitTransaction()
        {
            var transaction = _transaction;
            _transaction = null;
            if (transaction != null && transaction.IsActive)
            {
                transaction.Commit();
            }
        }

        /// <summary>
        /// Откатить транзакцию; несохранённые изменения сессии сбрасываются.
        /// </summary>
        public void RollbackTransaction()
        {
            var transaction = _transaction;
            _transaction = null;
            if (transaction != null && transaction.IsActive)
            {
                transaction.Rollback();
            }
            Session.Clear();
        }
    }
}
