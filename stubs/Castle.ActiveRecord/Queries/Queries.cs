// Stand-in for Castle ActiveRecord's query objects: SQL or HQL text (SimpleQuery, ScalarQuery)
// or criteria with projections (ProjectionQuery), run on a session for the target type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Framework;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using NHibernate.Type;

namespace Castle.ActiveRecord.Queries
{
    public enum QueryLanguage
    {
        Hql,
        Sql
    }

    /// <summary>Query text with positional and named parameters, a row range and a result transformer.</summary>
    public abstract class HqlBasedQuery
    {
        private readonly List<Action<IQuery>> parameters = new List<Action<IQuery>>();
        private readonly object[] positionalParameters;
        private IResultTransformer resultTransformer;
        private int firstResult = -1;
        private int maxResults = -1;

        protected HqlBasedQuery(Type targetType, QueryLanguage queryLanguage, string query, params object[] positionalParameters)
        {
            TargetType = targetType;
            QueryLanguage = queryLanguage;
            Query = query;
            this.positionalParameters = positionalParameters;
        }

        /// <summary>The type whose session runs the query.</summary>
        public Type TargetType { get; private set; }

        public QueryLanguage QueryLanguage { get; private set; }

        public string Query { get; set; }

        public void SetParameter(string parameterName, object value)
        {
            parameters.Add(q => q.SetParameter(parameterName, value));
        }

        public void SetParameter(string parameterName, object value, IType type)
        {
            parameters.Add(q => q.SetParameter(parameterName, value, type));
        }

        public void SetParameterList(string parameterName, IEnumerable list)
        {
            parameters.Add(q => q.SetParameterList(parameterName, list));
        }

        public void SetParameterList(string parameterName, IEnumerable list, IType type)
        {
            parameters.Add(q => q.SetParameterList(parameterName, list, type));
        }

        public void SetQueryRange(int firstResult, int maxResults)
        {
            this.firstResult = firstResult;
            this.maxResults = maxResults;
        }

        public void SetResultTransformer(IResultTransformer transformer)
        {
            resultTransformer = transformer;
        }

        /// <summary>The query on the session: SQL without a transformer returns the result type's entities when it is mapped.</summary>
        protected IQuery CreateQuery(ISession session, Type resultType)
        {
            IQuery query;
            if (QueryLanguage == QueryLanguage.Sql)
            {
                ISQLQuery sqlQuery = session.CreateSQLQuery(Query);
                if (resultTransformer == null && session.SessionFactory.GetClassMetadata(resultType) != null)
                    sqlQuery.AddEntity(resultType);
                query = sqlQuery;
            }
            else
            {
                query = session.CreateQuery(Query);
            }

            if (positionalParameters != null)
            {
                for (int i = 0; i < positionalParameters.Length; i++)
                    query.SetParameter(i, positionalParameters[i]);
            }
            foreach (var parameter in parameters)
                parameter(query);
            if (firstResult >= 0)
                query.SetFirstResult(firstResult);
            if (maxResults >= 0)
                query.SetMaxResults(maxResults);
            if (resultTransformer != null)
            {
                // AliasToBean of the result type itself tolerates the database's alias case and number widths.
                bool toResultBean = resultTransformer is AliasToBeanResultTransformer && resultTransformer.Equals(Transformers.AliasToBean(resultType));
                // Castle ActiveRecord passes the transformer to NHibernate as set; this stub swaps
                // in BeanTransformer only when it is an AliasToBean whose type equals resultType,
                // and passes any other transformer on unchanged.
                query.SetResultTransformer(toResultBean ? new BeanTransformer(resultType) : resultTransformer);
            }
            return query;
        }

        protected object Run(Func<ISession, object> call)
        {
            return ActiveRecordMediator.Execute(TargetType, (session, o) => call(session), null);
        }

        /// <summary>A database value as T (numbers of another width, Guids stored as text or bytes).</summary>
        protected internal static T ConvertTo<T>(object value)
        {
            object converted = ConvertTo(value, typeof(T));
            return converted == null ? default(T) : (T)converted;
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull)
                return null;
            if (type.IsInstanceOfType(value))
                return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(Guid))
                return value is byte[] ? new Guid((byte[])value) : new Guid(value.ToString());
            if (target.IsEnum)
                return Enum.ToObject(target, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return Convert.ChangeType(value, target);
            return value;
        }
    }

    /// <summary>A query whose rows are returned as an array of T.</summary>
    public class SimpleQuery<T> : HqlBasedQuery
    {
        public SimpleQuery(string query, params object[] positionalParameters)
            : this(typeof(T), QueryLanguage.Hql, query, positionalParameters)
        {
        }

        public SimpleQuery(QueryLanguage queryLanguage, string query, params object[] positionalParameters)
            : this(typeof(T), queryLanguage, query, positionalParameters)
        {
        }

        public SimpleQuery(Type targetType, string query, params object[] positionalParameters)
            : this(targetType, QueryLanguage.Hql, query, positionalParameters)
        {
        }

        public SimpleQuery(Type targetType, QueryLanguage queryLanguage, string query, params object[] positionalParameters)
            : base(targetType, queryLanguage, query, positionalParameters)
        {
        }

        public T[] Execute()
        {
            // This stub converts each row with ConvertTo, so a BIGINT count fills an int T and
            // text or bytes fill a Guid T. Castle ActiveRecord copies the rows into the T[] as
            // they come, so a value of another type fails there.
            return (T[])Run(session => CreateQuery(session, typeof(T)).List().Cast<object>().Select(ConvertTo<T>).ToArray());
        }
    }

    /// <summary>A query with one result (default(T) when there is none).</summary>
    public class ScalarQuery<T> : HqlBasedQuery
    {
        public ScalarQuery(Type targetType, string query, params object[] positionalParameters)
            : this(targetType, QueryLanguage.Hql, query, positionalParameters)
        {
        }

        public ScalarQuery(Type targetType, QueryLanguage queryLanguage, string query, params object[] positionalParameters)
            : base(targetType, queryLanguage, query, positionalParameters)
        {
        }

        public T Execute()
        {
            return (T)Run(session => ConvertTo<T>(CreateQuery(session, typeof(T)).UniqueResult()));
        }
    }

    /// <summary>
    /// Criteria on the entity ARType with projections; a row of one projected value is converted to TResult,
    /// a row of several is handed in order to the TResult constructor that takes them.
    /// </summary>
    public class ProjectionQuery<ARType, TResult>
    {
        private readonly DetachedCriteria detachedCriteria;
        private readonly ProjectionList projections;

        public ProjectionQuery(ProjectionList projections)
            : this(DetachedCriteria.For<ARType>(), projections)
        {
        }

        public ProjectionQuery(DetachedCriteria detachedCriteria, ProjectionList projections)
        {
            this.detachedCriteria = detachedCriteria;
            this.projections = projections;
        }

        public IList<TResult> Execute()
        {
            return (TResult[])ActiveRecordMediator.Execute(typeof(ARType), (session, o) =>
                detachedCriteria.GetExecutableCriteria(session)
                    .SetProjection(projections)
                    .List()
                    .Cast<object>()
                    .Select(row => row is object[]
                        ? (TResult)Activator.CreateInstance(typeof(TResult), (object[])row)
                        : HqlBasedQuery.ConvertTo<TResult>(row))
                    .ToArray(), null);
        }
    }
}
