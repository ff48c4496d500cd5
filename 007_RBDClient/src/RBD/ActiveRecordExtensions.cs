/*
 * Extension helpers for Castle ActiveRecord and NHibernate: they read mapping attributes by
 * reflection, unwrap lazy proxies, and bind named parameters to SQL or HQL queries. Primary key
 * and table lookups scan properties or class attributes once per type and cache the first match in
 * three static dictionaries, which every caller shares for the process lifetime. The query helpers
 * build a SimpleQuery or ScalarQuery, optionally map result aliases onto DTO properties, strip
 * colons from parameter names and execute. The "HugeData" helpers enumerate an id sequence and run
 * the same query once per batch of at most 800 ids bound to the :ids list, merging the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using Castle.ActiveRecord;
using NHibernate.Transform;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;
using NHibernate.Proxy;

namespace RBD {
	public static class ActiveRecordExtensions {

		/// <summary>
		/// Caches the property carrying PrimaryKeyAttribute. GetPrimaryKeyType stores under the
		/// entity argument; PrimaryKeyValue and SetPrimaryKeyValue store under typeof(T), so any of
		/// them can reuse what another cached.
		/// </summary>
		private static readonly Dictionary<Type, PropertyInfo> primaryKeyValue = new Dictionary<Type, PropertyInfo>();
		/// <summary>
		/// Column name from the PrimaryKeyAttribute per type; only a found attribute is cached.
		/// </summary>
		private static readonly Dictionary<Type, string> primaryColumns = new Dictionary<Type, string>();
		private static readonly Dictionary<Type, string> TableNamesCache = new Dictionary<Type, string>();

		/// <summary>
		/// Scans public and non-public instance properties and returns the Column of the first
		/// PrimaryKeyAttribute found. With no such attribute it returns null without caching, so
		/// every call repeats the reflection scan.
		/// </summary>
		public static string PrimaryKeyName(this Type entity) {
			if (primaryColumns.ContainsKey(entity))
			{
				return primaryColumns[entity];
			}

			foreach (PropertyInfo prop in entity.GetProperties(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
			{
				// The inner loop acts only as an "any attribute" check; it returns on the first
				// attribute it sees.
				foreach (PrimaryKeyAttribute att in prop.GetCustomAttributes(typeof(PrimaryKeyAttribute), true)) {
					primaryColumns.Add(entity, att.Column);
					return att.Column;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the Table from the first ActiveRecordAttribute on the type, inherited ones
		/// included, and caches it.
		/// </summary>
		public static string TableName(this Type entity) {
			if (TableNamesCache.ContainsKey(entity))
				return TableNamesCache[entity];

			foreach (ActiveRecordAttribute att in entity.GetCustomAttributes(typeof(ActiveRecordAttribute), true)) {
                TableNamesCache.Add(entity, att.Table);
                return att.Table;
			}

			// Types without an ActiveRecordAttribute throw rather than return null, unlike the
			// primary key lookups.
			throw new NotFoundException("Not found ActiveRecordAttribute for type " + entity.Name);
		}

		public static Type GetPrimaryKeyType(this Type entity) {
			if (primaryKeyValue.ContainsKey(entity))
				return primaryKeyValue[entity].PropertyType;

			// Caches the PropertyInfo itself, not only its type, so the value accessors can read
			// through the same entry.
			foreach (PropertyInfo prop in entity.GetProperties(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
			{
				foreach (Object att in prop.GetCustomAttributes(typeof(PrimaryKeyAttribute), true))
				{
					primaryKeyValue.Add(entity, prop);
					return prop.PropertyType;
				}
			}

			return null;
		}

		/// <summary>
		/// The entity argument is not used; the key property is looked up on T and read from obj.
		/// Returns null when T has no primary key property.
		/// </summary>
		public static Object PrimaryKeyValue<T>(this Type entity, Object obj) {
			if (primaryKeyValue.ContainsKey(typeof(T)))
				return primaryKeyValue[typeof(T)].GetValue(obj, null);

			foreach (PropertyInfo prop in typeof(T).GetProperties(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
			{
				foreach (Object att in prop.GetCustomAttributes(typeof(PrimaryKeyAttribute), true)) {
					primaryKeyValue.Add(typeof(T), prop);
					return prop.GetValue(obj, null);
				}
			}

			return null;
		}

		/// <summary>
		/// Writes a string into the key property of obj; the property found on T must accept a
		/// string. With no key property nothing is written and nothing is cached.
		/// </summary>
		public static void SetPrimaryKeyValue<T>(this Type entity, Object obj, String value) {
			if (primaryKeyValue.ContainsKey(typeof(T))) {
				primaryKeyValue[typeof(T)].SetValue(obj, value, null);
				return;
			}
			
			foreach (PropertyInfo prop in typeof(T).GetProperties(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
			{
				foreach (Object att in prop.GetCustomAttributes(typeof(PrimaryKeyAttribute), true))
				{
					primaryKeyValue.Add(typeof(T), prop);
					prop.SetValue(obj, value, null);
					return;
				}
			}
		}

		/// <summary>
		/// Lists every property with PropertyAttribute or BelongsToAttribute as alias.PropertyName,
		/// comma separated. For alias "p" and properties Name and Parent the result is
		/// "p.Name,p.Parent". These are property names, not column names, and the result is empty
		/// when nothing matches.
		/// </summary>
		public static String GetMappenFields<T>(this Type entity, String aliasName) where T: ActiveRecordBase {
			StringBuilder columns = new StringBuilder();
			
			foreach (PropertyInfo prop in typeof(T).GetProperties(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
			{
				foreach (Object att in prop.GetCustomAttributes(typeof(PropertyAttribute), true))
				{
					// A property with both attributes would be listed twice, once by each loop.
					columns.Append(aliasName + "." + prop.Name + ",");
				}

				foreach (Object att in prop.GetCustomAttributes(typeof(Castle.ActiveRecord.BelongsToAttribute), true))
				{
					columns.Append(aliasName + "." + prop.Name + ",");
				}
			}

			// Removes the comma left after the last entry.
			return columns.ToString().TrimEnd(new char[] { ',' });
		}

		/// <summary>
		/// Matches a public instance constructor with exactly these parameter types; returns null
		/// when none matches.
		/// </summary>
		public static ConstructorInfo GetConstructor(this Type type, Type[] typesInconstructor) {
			return type.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, CallingConventions.HasThis, typesInconstructor, null);
		}

		/// <summary>
		/// T only constrains the call; the lookup runs on type. The signature is eight strings, a
		/// nullable bool, Gender, DateTime, a string, a bool, LimitPotencial and DeleteType, 15
		/// parameters in that order.
		/// </summary>
		public static ConstructorInfo GetConstructorForParticipants<T>(this Type type) where T: RbdParticipants {
			Type str = typeof(String);
			Type[] typesInconstructor = new Type[] { str, str, str, str, str, str,
													 str, str, typeof(Nullable<Boolean>),
													 typeof(RBD.Common.Enums.Gender),
													 typeof(DateTime), str, typeof(Boolean),
													 typeof(RBD.Common.Enums.LimitPotencial),
													 typeof(RBD.Common.Enums.DeleteType)
                                                    };

			return type.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, CallingConventions.HasThis, typesInconstructor, null);
		}

		/// <summary>
		/// Looks up a public constructor taking a single Guid; null if the type has none.
		/// </summary>
		public static ConstructorInfo GetConstructorForParticipants2<T>(this Type type) where T: RbdParticipants {
			Type[] typesInconstructor = new Type[] { typeof(Guid) };

			return type.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, CallingConventions.HasThis, typesInconstructor, null);
		}

		#region ToSerialize
		/// <summary>
		/// Replaces each element in place and returns the same array instance.
		/// </summary>
		public static T[] ToSerialize<T>(this T[] entities) where T:ActiveRecordBase
		{
			for (int i = 0; i < entities.Length; i++)
			{
				entities[i] = ToSerialize<T>(entities[i]);
			}

			return entities;
		}

		/// <summary>
		/// Writes back by index, so the list must allow assignment; returns the same list.
		/// </summary>
		public static IList<T> ToSerialize<T>(this IList<T> entities) where T : ActiveRecordBase
		{
			for (Int32 i = 0; i < entities.Count; i++)
			{
				entities[i] = ToSerialize<T>(entities[i]);
			}

			return entities;
		}

		/// <summary>
		/// Unwraps an NHibernate proxy to its loaded implementation so the real entity, not the
		/// proxy, is returned. The array and list overloads store this return value back into
		/// their elements.
		/// </summary>
		public static T ToSerialize<T>(this T entity) where T : ActiveRecordBase
		{
			if (entity is INHibernateProxy)
			{
				// If the loaded implementation is not a T, the as cast gives null, and that null
				// is what is returned.
				entity = ((INHibernateProxy)entity).HibernateLazyInitializer.GetImplementation() as T;
			}

			return (T)entity;
		}
		#endregion

		public static IEnumerable<T> SimpleEntitySqlQuery<T>(this String query, Dictionary<String, Object> args)
		{
			return query.SimpleEntityQuery<T>(QueryLanguage.Sql, args);
		}

		public static IEnumerable<T> SimpleEntitySqlQuery<T>(this String query)
		{
			return query.SimpleEntityQuery<T>(QueryLanguage.Sql, null);
		}

		public static IEnumerable<T> SimpleEntityHqlQuery<T>(this String query, Dictionary<String, Object> args)
		{
			return query.SimpleEntityQuery<T>(QueryLanguage.Hql, args);
		}

		public static IEnumerable<T> SimpleEntityHqlQuery<T>(this String query)
		{
			return query.SimpleEntityQuery<T>(QueryLanguage.Hql, null);
		}

		public static IEnumerable<T> SimpleEntityQuery<T>(this String query, QueryLanguage queryLanguage, Dictionary<String, Object> args)
		{
			// The query is created against RbdParticipants whatever T is, so ActiveRecord resolves
			// the session from that type.
			SimpleQuery<T> q = new SimpleQuery<T>(typeof(RbdParticipants), queryLanguage, query);
			// AliasToBean copies each result column onto the T property whose name matches the
			// column alias.
			q.SetResultTransformer(Transformers.AliasToBean(typeof(T)));

			if (args != null && args.Count > 0) {
				foreach (var item in args) {
					// Null values are skipped entirely, so the matching parameter is left unbound.
					if (item.Value == null)
						continue;

					// Only a non-empty collection is bound as a list; an empty collection is
					// passed to SetParameter as one value.
					if (item.Value is System.Collections.ICollection && ((System.Collections.ICollection)item.Value).Count > 0) {
						// Every colon in the key is removed, so ":ids" and "ids" bind the same
						// parameter.
						q.SetParameterList(item.Key.Replace(":", ""), (System.Collections.ICollection)item.Value);
					} else {
						q.SetParameter(item.Key.Replace(":", ""), item.Value);
					}
				}
			}

			return q.Execute();
		}

		public static T ScalarEntitySqlQuery<T>(this String query, Dictionary<String, Object> args)
		{
			return query.ScalarEntityQuery<T>(QueryLanguage.Sql, args);
		}

		public static T ScalarEntitySqlQuery<T>(this String query)
		{
			return query.ScalarEntityQuery<T>(QueryLanguage.Sql, null);
		}

		public static T ScalarEntityHqlQuery<T>(this String query, Dictionary<String, Object> args)
		{
			return query.ScalarEntityQuery<T>(QueryLanguage.Hql, args);
		}

		public static T ScalarEntityHqlQuery<T>(this String query)
		{
			return query.ScalarEntityQuery<T>(QueryLanguage.Hql, null);
		}

		public static T ScalarEntityQuery<T>(this String query, QueryLanguage queryLanguage, Dictionary<String, Object> args)
		{
			// Same binding rules as SimpleEntityQuery, but runs a ScalarQuery and returns its
			// single result.
			ScalarQuery<T> q = new ScalarQuery<T>(typeof(RbdParticipants), queryLanguage, query);
			q.SetResultTransformer(Transformers.AliasToBean(typeof(T)));

			if (args != null && args.Count > 0)
			{
				foreach (var item in args)
				{
					if (item.Value == null)
						continue;

					if (item.Value is System.Collections.ICollection && ((System.Collections.ICollection)item.Value).Count > 0) {
						q.SetParameterList(item.Key.Replace(":", ""), (System.Collections.ICollection)item.Value);
					} else {
						q.SetParameter(item.Key.Replace(":", ""), item.Value);
					}
				}
			}

			return q.Execute();
		}

		public static List<TDto> FindHugeData<TDto, TEntity, TIdentity>(this IEnumerable<TIdentity> ids, String query)
		{
			// Uses an empty dictionary so the main overload can read Count without a null check.
			return FindHugeData<TDto, TEntity, TIdentity>(ids, query, QueryLanguage.Sql, new Dictionary<String, Object>());
		}

		public static List<TDto> FindHugeData<TDto, TEntity, TIdentity>(IEnumerable<TIdentity> ids, String query, params KeyValuePair<string, object>[] otherParameters)
		{
			return FindHugeData<TDto, TEntity, TIdentity>(ids, query, QueryLanguage.Sql, otherParameters);
		}

		public static List<TDto> FindHugeData<TDto, TEntity, TIdentity>(IEnumerable<TIdentity> ids, String query, Dictionary<String, Object> otherParameters)
		{
			return FindHugeData<TDto, TEntity, TIdentity>(ids, query, QueryLanguage.Sql, otherParameters);
		}

		/// <summary>
		/// The query must reference :ids. ids is enumerated twice, once for Count and once for the
		/// loop, so it should yield the same items both times. An empty sequence runs no query and
		/// returns an empty list.
		/// </summary>
		public static List<TDto> FindHugeData<TDto, TEntity, TIdentity>(this IEnumerable<TIdentity> ids, String query, QueryLanguage hql, ICollection<KeyValuePair<String, Object>> otherParameters) {
			List<TDto> retVal = new List<TDto>();

			HashSet<TIdentity> maxParameters = new HashSet<TIdentity>();

			// x counts items as they arrive, duplicates included, and toExecuteCount marks the
			// final partial batch.
			int toExecuteCount = ids.Count(); int x = 0;
            foreach (TIdentity id in ids) {
				++x;
				maxParameters.Add(id);
				// With 1,700 ids, batches run at x = 800, 1,600 and 1,700, sending 800, 800 and
				// 100 ids.
				if (x % 800 == 0 || x == toExecuteCount)
				{
					SimpleQuery<TDto> q = new SimpleQuery<TDto>(typeof(TEntity), hql, query);

					// The alias mapping is applied only to SQL; HQL results are returned as the
					// query yields them.
					if (hql == QueryLanguage.Sql)
						q.SetResultTransformer(Transformers.AliasToBean(typeof(TDto)));
						
					// The HashSet drops duplicate ids within a batch, so a batch may send fewer
					// ids than were counted.
					q.SetParameterList("ids", maxParameters.ToArray());

					if (otherParameters.Count > 0)
					{
						foreach (KeyValuePair<string, object> param in otherParameters)
						{
							// Values must be non-null because GetType is called on them; only
							// arrays are bound as lists.
							if (param.Value.GetType().IsArray)
							{
								q.SetParameterList(param.Key.Replace(":", ""), param.Value as System.Collections.ICollection);
							}
							else
							{
								q.SetParameter(param.Key.Replace(":", ""), param.Value);
							}
						}
					}

					retVal.AddRange(q.Execute());
					// Clearing the set after each execution keeps the next batch to ids not yet
					// sent.
					maxParameters.Clear();
				}
			}

			return retVal;
		}

		/// <summary>
		/// Runs SQL against the Domain session with no result transformer, so each row must be a
		/// single value of TIdentity.
		/// </summary>
		public static List<TIdentity> FindHugeData<TIdentity, Domain>(IEnumerable<TIdentity> ids, String query, params KeyValuePair<string, object>[] otherParameters)
		{
			List<TIdentity> retVal = new List<TIdentity>();

			HashSet<TIdentity> maxParameters = new HashSet<TIdentity>();

			int toExecuteCount = ids.Count(); int x = 0;
			foreach (TIdentity id in ids)
			{
				++x;
				maxParameters.Add(id);
				if (x % 800 == 0 || x == toExecuteCount)
				{
					SimpleQuery<TIdentity> q = new SimpleQuery<TIdentity>(typeof(Domain), QueryLanguage.Sql, query);
					q.SetParameterList("ids", maxParameters.ToArray());

					// otherParameters is read without a null check, unlike in FindHugeDataCount.
					if (otherParameters.Length > 0)
					{
						foreach (KeyValuePair<string, object> param in otherParameters)
						{
							if (param.Value.GetType().IsArray)
							{
								q.SetParameterList(param.Key.Replace(":", ""), param.Value as System.Collections.ICollection);
							}
							else
							{
								q.SetParameter(param.Key.Replace(":", ""), param.Value);
							}
						}
					}

					retVal.AddRange(q.Execute());
					maxParameters.Clear();
				}
			}

			return retVal;
		}

		/// <summary>
		/// The query must return one integer per batch; the batch counts are summed. An id that
		/// falls in two batches is counted in each.
		/// </summary>
		public static int FindHugeDataCount<TIdentity, Domain>(IEnumerable<TIdentity> ids, String query, params KeyValuePair<string, object>[] otherParameters)
		{
			int retVal = 0;
			HashSet<TIdentity> maxParameters = new HashSet<TIdentity>();

			int toExecuteCount = ids.Count(); int x = 0;
			foreach (TIdentity id in ids)
			{
				++x;
				maxParameters.Add(id);
				if (x % 800 == 0 || x == toExecuteCount)
				{
					ScalarQuery<int> q = new ScalarQuery<int>(typeof(Domain), QueryLanguage.Sql, query);
					q.SetParameterList("ids", maxParameters.ToArray());

					if (otherParameters != null && otherParameters.Length > 0)
					{
						foreach (KeyValuePair<string, object> param in otherParameters)
						{
							if (param.Value.GetType().IsArray)
							{
								q.SetParameterList(param.Key.Replace(":", ""), param.Value as System.Collections.ICollection);
							}
							else
							{
								q.SetParameter(param.Key.Replace(":", ""), param.Value);
							}
						}
					}

					// Each batch is a separate query; the total is only the sum of these per-batch
					// results.
					retVal += q.Execute();
					maxParameters.Clear();
				}
			}

			return retVal;
		}

		public static void UpdateHugeData<TDto, TEntity, TIdentity>(this IEnumerable<TIdentity> ids, String query)
		{
			UpdateHugeData<TDto, TEntity, TIdentity>(ids, query, new Dictionary<String, Object>());
		}

		/// <summary>
		/// Runs the statement once per batch of up to 800 ids and discards any results; each batch
		/// is a separate execution.
		/// </summary>
		public static void UpdateHugeData<TDto, TEntity, TIdentity>(IEnumerable<TIdentity> ids, String query, ICollection<KeyValuePair<String, Object>> otherParameters)
		{
			HashSet<TIdentity> maxParameters = new HashSet<TIdentity>();

			int toExecuteCount = ids.Count(); int x = 0;
			foreach (TIdentity id in ids)
			{
				++x;
				maxParameters.Add(id);
				if (x % 800 == 0 || x == toExecuteCount)
				{
					SimpleQuery<TDto> q = new SimpleQuery<TDto>(typeof(TEntity), QueryLanguage.Sql, query);
					q.SetParameterList("ids", maxParameters.ToArray());

					if (otherParameters != null && otherParameters.Count > 0)
					{
						foreach (KeyValuePair<string, object> param in otherParameters)
						{
							if (param.Value.GetType().IsArray)
							{
								q.SetParameterList(param.Key.Replace(":", ""), param.Value as System.Collections.ICollection);
							}
							else
							{
								q.SetParameter(param.Key.Replace(":", ""), param.Value);
							}
						}
					}

					q.Execute();
					maxParameters.Clear();
				}
			}
		}

		/// <summary>
		/// Executes the SQL as given, with no parameters bound and results discarded.
		/// </summary>
		public static void UpdateQuery<TDto, TEntity>(String query) {
			SimpleQuery<TDto> q = new SimpleQuery<TDto>(typeof(TEntity), QueryLanguage.Sql, query);
			q.Execute();
		}

		public static List<TDto> FindByQuery<TDto, TEntity>(String query)
		{
			SimpleQuery<TDto> q = new SimpleQuery<TDto>(typeof(TEntity), QueryLanguage.Sql, query);
			// Copies the mapped array into a new list.
			q.SetResultTransformer(Transformers.AliasToBean(typeof(TDto)));

			TDto[] res = q.Execute();
			return  new List<TDto>(res);
		}

		/// <summary>
		/// With doTransformation false, rows are returned as NHibernate produces them, so the query
		/// must yield values already of type TDto.
		/// </summary>
		public static List<TDto> FindByQuery<TDto, TEntity>(String query, bool doTransformation, params KeyValuePair<string, object>[] otherParameters)
		{
			SimpleQuery<TDto> q = new SimpleQuery<TDto>(typeof(TEntity), QueryLanguage.Sql, query);

			if (doTransformation)
				q.SetResultTransformer(Transformers.AliasToBean(typeof(TDto)));

			// otherParameters must not be null here; an empty params array skips binding.
			if (otherParameters.Length > 0)
			{
				foreach (KeyValuePair<string, object> param in otherParameters)
				{
					if (param.Value.GetType().IsArray)
						q.SetParameterList(param.Key.Replace(":", ""), param.Value as System.Collections.ICollection);
					else
						q.SetParameter(param.Key.Replace(":", ""), param.Value);
				}
			}

			TDto[] res = q.Execute();
			return new List<TDto>(res);
		}



	}
}
