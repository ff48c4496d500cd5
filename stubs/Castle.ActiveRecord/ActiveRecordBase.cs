// Stand-in for Castle ActiveRecord's ActiveRecordBase / ActiveRecordBase<T>: entities persist
// themselves and are found through NHibernate sessions handed out by the session factory holder
// (inside a scope, the scope's session; outside, a session for the one call).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Framework;
using NHibernate;
using NHibernate.Criterion;

namespace Castle.ActiveRecord
{
    /// <summary>
    /// This stub's class derives from nothing and has no hook methods such as BeforeSave, OnSave or
    /// OnDelete, unlike Castle ActiveRecord, whose ActiveRecordBase derives from
    /// ActiveRecordHooksBase. It also has only Exists, Execute and the writers among the static
    /// methods taking a type or an object, while the library's class also offers finders such as
    /// FindAll(Type) and FindByPrimaryKey(Type, object), and ExecuteQuery.
    /// </summary>
    [Serializable]
    public abstract class ActiveRecordBase
    {
        protected ActiveRecordBase()
        {
        }

        /// <summary>Whether any row of the target type matches the criteria.</summary>
        protected internal static bool Exists(Type targetType, params ICriterion[] criteria)
        {
            return (bool)Execute(targetType, (session, instance) =>
            {
                ICriteria query = session.CreateCriteria(targetType);
                if (criteria != null)
                {
                    foreach (ICriterion criterion in criteria)
                        query.Add(criterion);
                }
                return Convert.ToInt32(query.SetProjection(Projections.RowCount()).UniqueResult()) > 0;
            }, null);
        }

        #region Running against a session

        /// <summary>Runs the call with a session for the target type; failures come out as ActiveRecordException.</summary>
        protected internal static object Execute(Type targetType, NHibernateDelegate call, object instance)
        {
            if (targetType == null)
                throw new ArgumentNullException("targetType");
            if (call == null)
                throw new ArgumentNullException("call");

            ISessionFactoryHolder holder = ActiveRecordMediator.GetSessionFactoryHolder();
            ISession session = holder.CreateSession(targetType);
            try
            {
                return call(session, instance);
            }
            catch (ActiveRecordException)
            {
                holder.FailSession(session);
                throw;
            }
            catch (Exception ex)
            {
                holder.FailSession(session);
                throw new ActiveRecordException("Could not perform the operation for " + targetType.Name + ": " + ex.Message, ex);
            }
            finally
            {
                holder.ReleaseSession(session);
            }
        }

        #endregion

        #region Writing (static, any entity)

        protected internal static void Create(object instance)
        {
            Write(instance, false, (s, o) => s.Save(o));
        }

        protected internal static void CreateAndFlush(object instance)
        {
            Write(instance, true, (s, o) => s.Save(o));
        }

        protected internal static void Save(object instance)
        {
            Write(instance, false, (s, o) => s.SaveOrUpdate(o));
        }

        protected internal static void SaveAndFlush(object instance)
        {
            Write(instance, true, (s, o) => s.SaveOrUpdate(o));
        }

        protected internal static object SaveCopyAndFlush(object instance)
        {
            return Write(instance, true, (s, o) => s.Merge(o));
        }

        protected internal static void Update(object instance)
        {
            Write(instance, false, (s, o) => s.Update(o));
        }

        protected internal static void UpdateAndFlush(object instance)
        {
            Write(instance, true, (s, o) => s.Update(o));
        }

        protected internal static void Delete(object instance)
        {
            Write(instance, false, (s, o) => s.Delete(o));
        }

        protected internal static void DeleteAndFlush(object instance)
        {
            Write(instance, true, (s, o) => s.Delete(o));
        }

        protected internal static void Refresh(object instance)
        {
            Write(instance, false, (s, o) => s.Refresh(o));
        }

        private static object Write(object instance, bool flush, Action<ISession, object> action)
        {
            return Write(instance, flush, (s, o) => { action(s, o); return o; });
        }

        private static object Write(object instance, bool flush, Func<ISession, object, object> action)
        {
            if (instance == null)
                throw new ArgumentNullException("instance");
            return Execute(instance.GetType(), (session, o) =>
            {
                object result = action(session, o);
                if (flush)
                    session.Flush();
                return result;
            }, instance);
        }

        #endregion

        #region Writing (instance)

        public virtual void Create()
        {
            Create(this);
        }

        public virtual void CreateAndFlush()
        {
            CreateAndFlush(this);
        }

        public virtual void Save()
        {
            Save(this);
        }

        public virtual void SaveAndFlush()
        {
            SaveAndFlush(this);
        }

        public virtual object SaveCopyAndFlush()
        {
            return SaveCopyAndFlush(this);
        }

        public virtual void Update()
        {
            Update(this);
        }

        public virtual void UpdateAndFlush()
        {
            UpdateAndFlush(this);
        }

        public virtual void Delete()
        {
            Delete(this);
        }

        public virtual void DeleteAndFlush()
        {
            DeleteAndFlush(this);
        }

        public virtual void Refresh()
        {
            Refresh(this);
        }

        #endregion
    }

    /// <summary>Finders and writers typed on the entity class T.</summary>
    [Serializable]
    public abstract class ActiveRecordBase<T> : ActiveRecordBase
    {
        protected ActiveRecordBase()
        {
        }

        protected internal static object Execute(NHibernateDelegate call, object instance)
        {
            return Execute(typeof(T), call, instance);
        }

        private static TResult Run<TResult>(Func<ISession, TResult> call)
        {
            return (TResult)Execute(typeof(T), (session, o) => call(session), null);
        }

        #region Writing

        protected internal static void Create(T instance)
        {
            ActiveRecordBase.Create(instance);
        }

        protected internal static void CreateAndFlush(T instance)
        {
            ActiveRecordBase.CreateAndFlush(instance);
        }

        protected internal static void Save(T instance)
        {
            ActiveRecordBase.Save(instance);
        }

        protected internal static void SaveAndFlush(T instance)
        {
            ActiveRecordBase.SaveAndFlush(instance);
        }

        protected internal static T SaveCopyAndFlush(T instance)
        {
            return (T)ActiveRecordBase.SaveCopyAndFlush(instance);
        }

        protected internal static void Update(T instance)
        {
            ActiveRecordBase.Update(instance);
        }

        protected internal static void UpdateAndFlush(T instance)
        {
            ActiveRecordBase.UpdateAndFlush(instance);
        }

        protected internal static void Delete(T instance)
        {
            ActiveRecordBase.Delete(instance);
        }

        protected internal static void DeleteAndFlush(T instance)
        {
            ActiveRecordBase.DeleteAndFlush(instance);
        }

        protected internal static void Refresh(T instance)
        {
            ActiveRecordBase.Refresh(instance);
        }

        /// <summary>Deletes every T (cascades apply).</summary>
        public static void DeleteAll()
        {
            DeleteAll((string)null);
        }

        /// <summary>Deletes every T matching the HQL condition.</summary>
        public static void DeleteAll(string where)
        {
            string hql = "from " + typeof(T).FullName + (string.IsNullOrEmpty(where) ? "" : " where " + where);
            Run(session => session.Delete(hql));
        }

        /// <summary>Deletes the T with the given keys; returns how many were there.</summary>
        public static int DeleteAll(IEnumerable pkValues)
        {
            if (pkValues == null)
                return 0;
            return Run(session =>
            {
                int count = 0;
                foreach (object id in pkValues)
                {
                    object entity = session.Get(typeof(T), id);
                    if (entity == null)
                        continue;
                    session.Delete(entity);
                    count++;
                }
                return count;
            });
        }

        #endregion

        #region Finding

        /// <summary>The T with that key; NotFoundException when there is none.</summary>
        public static T Find(object id)
        {
            T entity = TryFind(id);
            if (entity == null)
                throw new NotFoundException(string.Format("Could not find {0} with id {1}", typeof(T).Name, id));
            return entity;
        }

        /// <summary>The T with that key, or null.</summary>
        public static T TryFind(object id)
        {
            if (id == null)
                return default(T);
            return Run(session => (T)session.Get(typeof(T), id));
        }

        public static T[] FindAll()
        {
            return FindAll(new Order[0]);
        }

        public static T[] FindAll(params ICriterion[] criteria)
        {
            return FindAll((Order[])null, criteria);
        }

        public static T[] FindAll(Order order, params ICriterion[] criteria)
        {
            return FindAll(new[] { order }, criteria);
        }

        public static T[] FindAll(Order[] orders, params ICriterion[] criteria)
        {
            return Run(session => List(Criteria(session, orders, criteria)));
        }

        public static T[] FindAll(DetachedCriteria criteria, params Order[] orders)
        {
            return Run(session => List(Criteria(session, criteria, orders)));
        }

        public static T[] FindAllByProperty(string property, object value)
        {
            return FindAll(value == null ? Restrictions.IsNull(property) : Restrictions.Eq(property, value));
        }

        public static T[] FindAllByProperty(string orderByColumn, string property, object value)
        {
            return FindAll(Order.Asc(orderByColumn), value == null ? Restrictions.IsNull(property) : Restrictions.Eq(property, value));
        }

        public static T FindFirst(params ICriterion[] criteria)
        {
            return FindFirst((Order[])null, criteria);
        }

        public static T FindFirst(Order order, params ICriterion[] criteria)
        {
            return FindFirst(new[] { order }, criteria);
        }

        public static T FindFirst(Order[] orders, params ICriterion[] criteria)
        {
            return Run(session => List(Criteria(session, orders, criteria).SetMaxResults(1)).FirstOrDefault());
        }

        public static T FindFirst(DetachedCriteria criteria, params Order[] orders)
        {
            return Run(session => List(Criteria(session, criteria, orders).SetMaxResults(1)).FirstOrDefault());
        }

        /// <summary>The one T matching, or null; more than one is an error.</summary>
        public static T FindOne(params ICriterion[] criteria)
        {
            return One(Run(session => List(Criteria(session, null, criteria).SetMaxResults(2))));
        }

        public static T FindOne(DetachedCriteria criteria)
        {
            return One(Run(session => List(Criteria(session, criteria, null).SetMaxResults(2))));
        }

        public static T[] SlicedFindAll(int firstResult, int maxResults, params ICriterion[] criteria)
        {
            return SlicedFindAll(firstResult, maxResults, (Order[])null, criteria);
        }

        public static T[] SlicedFindAll(int firstResult, int maxResults, Order[] orders, params ICriterion[] criteria)
        {
            return Run(session => List(Criteria(session, orders, criteria).SetFirstResult(firstResult).SetMaxResults(maxResults)));
        }

        public static T[] SlicedFindAll(int firstResult, int maxResults, DetachedCriteria criteria, params Order[] orders)
        {
            return Run(session => List(Criteria(session, criteria, orders).SetFirstResult(firstResult).SetMaxResults(maxResults)));
        }

        #endregion

        #region Counting

        public static int Count()
        {
            return Count(new ICriterion[0]);
        }

        public static int Count(params ICriterion[] criteria)
        {
            return Run(session => RowCount(Criteria(session, null, criteria)));
        }

        public static int Count(DetachedCriteria criteria)
        {
            return Run(session => RowCount(Criteria(session, criteria, null)));
        }

        public static bool Exists()
        {
            return Count() > 0;
        }

        public static bool Exists(object id)
        {
            return TryFind(id) != null;
        }

        public static bool Exists(params ICriterion[] criteria)
        {
            return Count(criteria) > 0;
        }

        public static bool Exists(DetachedCriteria criteria)
        {
            return Count(criteria) > 0;
        }

        #endregion

        #region Criteria helpers

        private static ICriteria Criteria(ISession session, Order[] orders, ICriterion[] criteria)
        {
            ICriteria result = session.CreateCriteria(typeof(T));
            if (criteria != null)
            {
                foreach (ICriterion criterion in criteria)
                    result.Add(criterion);
            }
            return AddOrders(result, orders);
        }

        private static ICriteria Criteria(ISession session, DetachedCriteria criteria, Order[] orders)
        {
            return AddOrders(criteria.GetExecutableCriteria(session), orders);
        }

        private static ICriteria AddOrders(ICriteria criteria, Order[] orders)
        {
            if (orders != null)
            {
                foreach (Order order in orders)
                {
                    if (order != null)
                        criteria.AddOrder(order);
                }
            }
            return criteria;
        }

        private static T[] List(ICriteria criteria)
        {
            return criteria.List().Cast<T>().ToArray();
        }

        private static int RowCount(ICriteria criteria)
        {
            return Convert.ToInt32(criteria.SetProjection(Projections.RowCount()).UniqueResult());
        }

        private static T One(T[] found)
        {
            if (found.Length > 1)
                throw new ActiveRecordException(typeof(T).Name + ".FindOne returned " + found.Length + " rows, expecting one or none");
            return found.FirstOrDefault();
        }

        #endregion
    }

    /// <summary>ActiveRecordBase&lt;T&gt; for entities that validate themselves before saving.</summary>
    [Serializable]
    public abstract class ActiveRecordValidationBase<T> : ActiveRecordBase<T>
    {
        /// <summary>
        /// This stub adds nothing to ActiveRecordBase&lt;T&gt;. It has no IsValid or validation
        /// messages, and Create, Save and Update run no checks. In Castle ActiveRecord,
        /// ActiveRecordValidationBase&lt;T&gt; validates the entity and throws when it is invalid
        /// before Create, Save and Update, and their AndFlush forms, reach the session.
        /// </summary>
        protected ActiveRecordValidationBase()
        {
        }
    }

    /// <summary>Access to the session factory holder ActiveRecordStarter made, for any type.</summary>
    public static class ActiveRecordMediator
    {
        /// <summary>
        /// This stub's mediator offers only GetSessionFactoryHolder and Execute. Castle
        /// ActiveRecord's ActiveRecordMediator also has the finders and writers, such as FindAll,
        /// FindByPrimaryKey, Save and Delete, for any type given at the call.
        /// </summary>
        private static ISessionFactoryHolder holder;

        internal static ISessionFactoryHolder Holder
        {
            set { holder = value; }
        }

        public static ISessionFactoryHolder GetSessionFactoryHolder()
        {
            if (holder == null)
                throw new ActiveRecordException("ActiveRecord is not initialized: call ActiveRecordStarter.Initialize first");
            return holder;
        }

        public static object Execute(Type targetType, NHibernateDelegate call, object instance)
        {
            return ActiveRecordBase.Execute(targetType, call, instance);
        }
    }
}
