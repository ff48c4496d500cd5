// Stand-in for Castle ActiveRecord's scope registry: the default per-thread ThreadScopeInfo and
// ThreadScopeAccessor, through which every scope registers itself with the IThreadScopeInfo the
// session factory holder was given.
using System;
using System.Collections;
using Castle.ActiveRecord.Framework;

namespace Castle.ActiveRecord.Framework.Scopes
{
    /// <summary>One scope stack per thread.</summary>
    public class ThreadScopeInfo : IThreadScopeInfo
    {
        [ThreadStatic]
        private static Stack stack;

        public Stack CurrentStack
        {
            get { return stack ?? (stack = new Stack()); }
        }

        public void RegisterScope(ISessionScope scope)
        {
            CurrentStack.Push(scope);
        }

        public ISessionScope GetRegisteredScope()
        {
            return CurrentStack.Count == 0 ? null : (ISessionScope)CurrentStack.Peek();
        }

        public void UnRegisterScope(ISessionScope scope)
        {
            if (GetRegisteredScope() != scope)
                throw new ScopeMachineryException("Tried to unregister a scope that is not the active one");
            CurrentStack.Pop();
        }

        public bool HasInitializedScope
        {
            get { return GetRegisteredScope() != null; }
        }
    }

    /// <summary>
    /// The scope info in force (set with the holder's ThreadScopeInfo); scopes register through it.
    /// Until one is set, a per-thread ThreadScopeInfo serves.
    /// </summary>
    public sealed class ThreadScopeAccessor : IThreadScopeInfo
    {
        private static readonly ThreadScopeAccessor instance = new ThreadScopeAccessor();

        private IThreadScopeInfo scopeInfo;

        public static ThreadScopeAccessor Instance
        {
            get { return instance; }
        }

        public IThreadScopeInfo ScopeInfo
        {
            get { return scopeInfo ?? (scopeInfo = new ThreadScopeInfo()); }
            set { scopeInfo = value; }
        }

        public Stack CurrentStack
        {
            get { return ScopeInfo.CurrentStack; }
        }

        public void RegisterScope(ISessionScope scope)
        {
            ScopeInfo.RegisterScope(scope);
        }

        public ISessionScope GetRegisteredScope()
        {
            return ScopeInfo.GetRegisteredScope();
        }

        public void UnRegisterScope(ISessionScope scope)
        {
            ScopeInfo.UnRegisterScope(scope);
        }

        public bool HasInitializedScope
        {
            get { return ScopeInfo.HasInitializedScope; }
        }
    }
}
