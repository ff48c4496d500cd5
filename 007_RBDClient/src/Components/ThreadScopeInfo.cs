/*
 * Keeps Castle ActiveRecord session scopes on a stack, where the newest registered scope is the
 * active one and asking for it when none exists opens a new auto-flushing scope. Removing a scope
 * requires it to be on top, and the NHibernate session resolved from the container is flushed
 * before the scope is popped.
 */
using System;
using System.Collections;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Scopes;
using TORNETOR.Client.Components;

namespace RBD.Client.Components
{
    public class ThreadScopeInfo : IThreadScopeInfo
    {
        /// <summary>
        /// Static, so every ThreadScopeInfo instance and every thread uses this same stack.
        /// </summary>
        private static readonly Stack _CurrentStack = new Stack();

        private readonly object _SyncLock;

        public ThreadScopeInfo()
        {
            _SyncLock = new Object();
        }

        public Stack CurrentStack
        {
            get { return _CurrentStack; }
        }

        public void RegisterScope(ISessionScope scope)
        {
            CurrentStack.Push(scope);
        }

        public ISessionScope GetRegisteredScope()
        {
            lock (_SyncLock)
            {
                if (CurrentStack.Count == 0)
                {
                    // The new scope is not stored; Castle ActiveRecord scopes register themselves
                    // when constructed, and that is what puts this one on the stack for Peek
                    // below.
                    new SessionScope(FlushAction.Auto);
                }
            }

            return CurrentStack.Peek() as ISessionScope;
        }

        public void UnRegisterScope(ISessionScope scope)
        {
            if (GetRegisteredScope() != scope)
            {
                throw new ScopeMachineryException("Tried to unregister a scope that is not the active one");

            }

            // Pending changes are flushed while the scope is still registered, before it is
            // popped.
            if (SessionFactory != null && SessionFactory.Session != null)
                SessionFactory.Session.Flush();
            CurrentStack.Pop();
        }

        private static NHSessionFactory SessionFactory
        {
            get { return WinsdorContainer.GetContainer.Resolve<NHSessionFactory>(); }
        }

        #region IThreadScopeInfo Members

        /// <summary>
        /// Gets a value indicating whether this instance has initialized scope.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has initialized scope; otherwise, <c>false</c> .
        /// </value>
        public bool HasInitializedScope
        {
            // Goes through GetRegisteredScope, so reading this property on an empty stack creates
            // a scope first.
            get { return GetRegisteredScope() != null; }
        }

        #endregion

        public override string ToString()
        {
            return String.Format("Наш класс скопа {0}", base.ToString());
        }
    }
}
