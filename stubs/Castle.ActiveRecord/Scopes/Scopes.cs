// Stand-in for Castle ActiveRecord's session scopes: SessionScope keeps one NHibernate session a
// session factory open until it is disposed; TransactionScope runs its sessions in a transaction,
// committed at Dispose unless rolled back; StatelessSessionScope reads without writing back.
using System;
using System.Collections;
using System.Collections.Generic;
using Castle.ActiveRecord.Framework.Scopes;
using NHibernate;

namespace Castle.ActiveRecord
{
    /// <summary>Whether a scope writes pending changes out when it ends.</summary>
    public enum FlushAction
    {
        Auto,
        Never
    }

    /// <summary>New (the default): a transaction of its own; Inherits: joins the enclosing TransactionScope if any.</summary>
    public enum TransactionMode
    {
        New,
        Inherits
    }

    /// <summary>A scope registered with the IThreadScopeInfo; sessions are keyed by their session factory.</summary>
    public interface ISessionScope : IDisposable
    {
        bool IsKeyKnown(object key);

        ISession GetSession(object key);

        void RegisterSession(object key, ISession session);

        ISession OpenSession(ISessionFactory sessionFactory);

        void FailSession(ISession session);
    }

    public class SessionScope : ISessionScope
    {
        private readonly Dictionary<object, ISession> key2Session = new Dictionary<object, ISession>();
        private readonly FlushAction flushAction;
        private bool failed;
        private bool disposed;

        public SessionScope() : this(FlushAction.Auto)
        {
        }

        public SessionScope(FlushAction flushAction)
        {
            this.flushAction = flushAction;
            ThreadScopeAccessor.Instance.RegisterScope(this);
        }

        public virtual bool IsKeyKnown(object key)
        {
            return key2Session.ContainsKey(key);
        }

        public virtual ISession GetSession(object key)
        {
            ISession session;
            return key2Session.TryGetValue(key, out session) ? session : null;
        }

        public virtual void RegisterSession(object key, ISession session)
        {
            if (flushAction == FlushAction.Never)
                session.FlushMode = FlushMode.Manual;
            key2Session[key] = session;
        }

        public virtual ISession OpenSession(ISessionFactory sessionFactory)
        {
            return sessionFactory.OpenSession();
        }

        /// <summary>A failed session's pending changes are dropped and the scope writes nothing out.</summary>
        public virtual void FailSession(ISession session)
        {
            failed = true;
            if (session != null && session.IsOpen)
                session.Clear();
        }

        /// <summary>Writes the pending changes of every session of the scope.</summary>
        public virtual void Flush()
        {
            foreach (var session in key2Session.Values)
            {
                if (session.IsOpen)
                    session.Flush();
            }
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            ThreadScopeAccessor.Instance.UnRegisterScope(this);
            PerformDisposal(key2Session.Values);
        }

        /// <summary>Ends the scope's sessions: flushed (FlushAction.Auto, no failure), then closed.</summary>
        protected virtual void PerformDisposal(ICollection<ISession> sessions)
        {
            try
            {
                if (flushAction == FlushAction.Auto && !failed)
                {
                    foreach (var session in sessions)
                    {
                        if (session.IsOpen)
                            session.Flush();
                    }
                }
            }
            finally
            {
                foreach (var session in sessions)
                    session.Dispose();
            }
        }
    }

    /// <summary>
    /// Runs the sessions it hands out in one NHibernate transaction each; Dispose commits unless
    /// VoteRollBack was called. With TransactionMode.Inherits inside another TransactionScope it
    /// uses the outer one's sessions and transaction; in either mode, inside a plain SessionScope it
    /// begins its transaction on that scope's session.
    /// </summary>
    public class TransactionScope : SessionScope
    {
        private readonly TransactionScope parentTransaction;
        private readonly SessionScope parentSession;
        private readonly Dictionary<ISession, ITransaction> transactions = new Dictionary<ISession, ITransaction>();
        private readonly List<ISession> borrowed = new List<ISession>();
        private bool rollbackVoted;

        public TransactionScope() : this(TransactionMode.New)
        {
        }

        public TransactionScope(TransactionMode mode) : base(FlushAction.Auto)
        {
            // The nearest scope below this one decides: an outer transaction is joined (Inherits
            // only), an outer session scope lends its sessions.
            foreach (object scope in ThreadScopeAccessor.Instance.CurrentStack)
            {
                if (scope == this)
                    continue;
                if (!(scope is TransactionScope))
                    parentSession = scope as SessionScope;
                else if (mode == TransactionMode.Inherits)
                    parentTransaction = (TransactionScope)scope;
                break;
            }
        }

        public void VoteCommit()
        {
        }

        public void VoteRollBack()
        {
            rollbackVoted = true;
            if (parentTransaction != null)
                parentTransaction.VoteRollBack();
        }

        public override bool IsKeyKnown(object key)
        {
            if (parentTransaction != null)
                return parentTransaction.IsKeyKnown(key);
            return base.IsKeyKnown(key) || (parentSession != null && parentSession.IsKeyKnown(key));
        }

        public override ISession GetSession(object key)
        {
            if (parentTransaction != null)
                return parentTransaction.GetSession(key);
            if (!base.IsKeyKnown(key) && parentSession != null && parentSession.IsKeyKnown(key))
            {
                // The enclosing scope's session joins this transaction but stays the enclosing scope's.
                var session = parentSession.GetSession(key);
                borrowed.Add(session);
                RegisterSession(key, session);
            }
            return base.GetSession(key);
        }

        public override void RegisterSession(object key, ISession session)
        {
            if (parentTransaction != null)
            {
                parentTransaction.RegisterSession(key, session);
                return;
            }
            base.RegisterSession(key, session);
            if (!transactions.ContainsKey(session))
            {
                transactions[session] = null;
                transactions[session] = session.BeginTransaction();
            }
        }

        public override void FailSession(ISession session)
        {
            VoteRollBack();
            base.FailSession(session);
        }

        protected override void PerformDisposal(ICollection<ISession> sessions)
        {
            if (parentTransaction != null)
                return;
            try
            {
                foreach (var pair in transactions)
                {
                    ITransaction tx = pair.Value;
                    if (tx == null || !tx.IsActive)
                        continue;
                    if (rollbackVoted)
                        tx.Rollback();
                    else
                        tx.Commit();
                }
            }
            finally
            {
                foreach (var session in sessions)
                {
                    if (borrowed.Contains(session))
                    {
                        if (rollbackVoted && session.IsOpen)
                            session.Clear();
                    }
                    else
                    {
                        session.Dispose();
                    }
                }
            }
        }
    }

    /// <summary>A scope for reading: its sessions never write changes back.</summary>
    public class StatelessSessionScope : SessionScope
    {
        public StatelessSessionScope() : base(FlushAction.Never)
        {
        }
    }
}
