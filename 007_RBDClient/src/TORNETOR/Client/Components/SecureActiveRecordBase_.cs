/*
 * Wraps the Castle ActiveRecord static finders and persistence calls for T so that queries can
 * first be narrowed by a restriction from SecureCriteriaFactory. Most ICriterion-based finders ask
 * the factory for a DetachedCriteria; when one comes back, the caller's criteria are added to it
 * and it is run, otherwise the call falls through to the matching unrestricted ActiveRecordBase
 * overload. The overloads taking a caller's DetachedCriteria instead turn the restriction into an
 * id subquery and attach it to the caller's criteria. Save, Update and Delete run only when the
 * factory's AllowModify approves the instance.
 */
using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using Castle.Core;
using Castle.Core.Logging;
using TORNETOR.Client.Dto;
using NHibernate;
using NHibernate.Criterion;
using RBD;

namespace TORNETOR.Client.Components
{
    [Serializable]
    public class SecureActiveRecordBase_<T> : ActiveRecordValidationBase<T> where T : class
    {
        protected SecureActiveRecordBase_()
        {
        }

        #region IActiveRecord Members

        public static T[] FindAll()
        {
            // A null result means the factory has no restriction for T, so the plain ActiveRecord
            // finder loads every row.
            DetachedCriteria criteria = SecureCriteriaFactory.GetFindCriteria<T>();
            if (criteria != null)
                return ActiveRecordBase<T>.FindAll(criteria);
            else
                return ActiveRecordBase<T>.FindAll();
        }

        public static T[] FindAll(params ICriterion[] criteria)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                // Each criterion is added to the restriction criteria, so NHibernate combines them
                // with AND.
                foreach (ICriterion criterion in criteria)
                    detached.Add(criterion);
                return ActiveRecordBase<T>.FindAll(detached);
            }
            else
                return ActiveRecordBase<T>.FindAll(criteria);
        }

        public static T[] FindAll(DetachedCriteria criteria, params Order[] orders)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                // The factory's criteria must contain a subcriteria aliased "restrictCriteria";
                // projecting it to the entity id turns the whole restriction into a subquery that
                // yields only permitted ids.
                detached.GetCriteriaByAlias("restrictCriteria").
                    SetProjection(Projections.Id());
                // The same primary key property name is used for the projection and for the IN
                // test.
                string pkName = typeof (T).PrimaryKeyName();
                // The caller's criteria must expose its root under the alias "this". The caller's
                // DetachedCriteria object itself gains the condition "primary key IN (permitted
                // ids)", so the restriction stays on it after this call.
                criteria.GetCriteriaByAlias("this").
                    Add(Property.ForName(pkName).In(detached));
            }
            return ActiveRecordBase<T>.FindAll(criteria, orders);
        }

        public static T[] FindAll(Order[] orders, params ICriterion[] criteria)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                foreach (ICriterion criterion in criteria)
                    detached.Add(criterion);
                // The orders are passed along with the restricted criteria, so sorting applies
                // after filtering.
                return ActiveRecordBase<T>.FindAll(detached, orders);
            }
            else
                return ActiveRecordBase<T>.FindAll(orders, criteria);
        }

        public static T[] FindAll(Order order, params ICriterion[] criteria)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                foreach (ICriterion criterion in criteria)
                    detached.Add(criterion);
                // A single order is wrapped in a one-element array for the DetachedCriteria
                // overload.
                return ActiveRecordBase<T>.FindAll(detached, new Order[] { order });
            }
            else
                return ActiveRecordBase<T>.FindAll(order, criteria);
        }

        /// <summary>
        /// When AllowModify returns false the delete is skipped and no exception is raised.
        /// </summary>
        protected internal static void Delete(T instance)
        {
            if (SecureCriteriaFactory.AllowModify<T>(instance))
                ActiveRecordBase<T>.Delete(instance);
        }

        /// <summary>
        /// The delegate is forwarded to ActiveRecordBase unchanged, with no restriction applied.
        /// </summary>
        protected static object Execute(NHibernateDelegate call, object instance)
        {
            return ActiveRecordBase<T>.Execute(call, instance);
        }

        /// <summary>
        /// The FindAllByProperty and SlicedFindAll overloads apply the same restriction as
        /// FindAll.
        /// </summary>
        public static T[] FindAllByProperty(string property, object value)
        {
            // A null value becomes an IS NULL test. For example, FindAllByProperty("Parent", null)
            // matches rows whose Parent column is null.
            return FindAll(value == null ? Restrictions.IsNull(property) : Restrictions.Eq(property, value));
        }

        public static T[] FindAllByProperty(string orderByColumn, string property, object value)
        {
            // Results are sorted ascending on orderByColumn, which may differ from the filtered
            // property.
            return FindAll(new Order[] { Order.Asc(orderByColumn) },
                value == null ? Restrictions.IsNull(property) : Restrictions.Eq(property, value));
        }

        public static T FindFirst(params ICriterion[] criteria)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                foreach (ICriterion criterion in criteria)
                    detached.Add(criterion);
                // This calls the DetachedCriteria overload below, which forwards the criteria as
                // they are.
                return FindFirst(detached);
            }
            else
                return ActiveRecordBase<T>.FindFirst(criteria);
        }

        /// <summary>
        /// The supplied criteria are passed to ActiveRecordBase unchanged; no restriction is added
        /// here.
        /// </summary>
        public static T FindFirst(DetachedCriteria criteria, params Order[] orders)
        {
            return ActiveRecordBase<T>.FindFirst(criteria, orders);
        }

        public static T FindFirst(Order[] orders, params ICriterion[] criteria)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                foreach (ICriterion criterion in criteria)
                    detached.Add(criterion);
                // The orders decide which row counts as first among the restricted results.
                return FindFirst(detached, orders);
            }
            else
                return ActiveRecordBase<T>.FindFirst(orders, criteria);
        }

        public static T FindFirst(Order order, params ICriterion[] criteria)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                foreach (ICriterion criterion in criteria)
                    detached.Add(criterion);
                return FindFirst(detached, new Order[] { order });
            }
            else
                return ActiveRecordBase<T>.FindFirst(order, criteria);
        }

        /// <summary>
        /// Any restriction criteria are merged with the caller's criteria before the single-result
        /// lookup.
        /// </summary>
        public static T FindOne(params ICriterion[] criteria)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                foreach (ICriterion criterion in criteria)
                    detached.Add(criterion);
                return FindOne(detached);
            }
            else
                return ActiveRecordBase<T>.FindOne(criteria);
        }

        /// <summary>
        /// The DetachedCriteria is forwarded without any restriction being added.
        /// </summary>
        public static T FindOne(DetachedCriteria criteria)
        {
            return ActiveRecordBase<T>.FindOne(criteria);
        }

        /// <summary>
        /// The save only happens when AllowModify approves the instance; otherwise nothing is
        /// written.
        /// </summary>
        protected internal static void Save(T instance)
        {
            if (SecureCriteriaFactory.AllowModify<T>(instance))
                ActiveRecordBase<T>.Save(instance);
        }

        /// <summary>
        /// firstResult is a zero-based offset and maxResults the page size. For example, (20, 10)
        /// returns the 21st to 30th matching rows, after the restriction has been applied.
        /// </summary>
        public static T[] SlicedFindAll(int firstResult, int maxResults, 
            params ICriterion[] criteria)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                foreach (ICriterion criterion in criteria)
                    detached.Add(criterion);
                return ActiveRecordBase<T>.SlicedFindAll(firstResult, maxResults, detached);
            }
            // Reached only when there is no restriction, so the page is taken from all rows that
            // match.
            return ActiveRecordBase<T>.SlicedFindAll(firstResult,
                maxResults, criteria);
        }

        public static T[] SlicedFindAll(int firstResult, int maxResults,
            Order[] orders, params ICriterion[] criteria)
        {
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                foreach (ICriterion criterion in criteria)
                    detached.Add(criterion);
                // Paging is applied after filtering and ordering, so page boundaries count only
                // permitted rows.
                return ActiveRecordBase<T>.SlicedFindAll(firstResult, maxResults, detached, orders);
            }
            return ActiveRecordBase<T>.SlicedFindAll(firstResult,
                maxResults, orders, criteria);
        }

        public static T[] SlicedFindAll(int firstResult, int maxResults,
            DetachedCriteria criteria, params Order[] orders)
        {
            // Same id-subquery approach as the FindAll DetachedCriteria overload, with paging
            // added after the filter.
            DetachedCriteria detached = SecureCriteriaFactory.GetFindCriteria<T>();
            if (detached != null)
            {
                detached.GetCriteriaByAlias("restrictCriteria").
                    SetProjection(Projections.Id());
                string pkName = typeof (T).PrimaryKeyName();
                criteria.GetCriteriaByAlias("this").
                    Add(Property.ForName(pkName).In(detached));
            }
            return ActiveRecordBase<T>.SlicedFindAll(firstResult,
                maxResults, criteria, orders);
        }

        /// <summary>
        /// Updates go through the same AllowModify check as Save and Delete.
        /// </summary>
        protected internal static void Update(T instance)
        {
            if (SecureCriteriaFactory.AllowModify<T>(instance))
                ActiveRecordBase<T>.Update(instance);
        }

        #endregion IActiveRecord Members
    }
}
