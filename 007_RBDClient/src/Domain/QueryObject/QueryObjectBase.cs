using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.Transform;
using NHibernate.Type;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.QueryObject
{
    /// <summary>
    /// Объект запроса: SQL-текст из GetQuery, параметры из свойств с атрибутом Parameter.
    /// Части текста {0}, {1}… подставляются через SetStrParam в BeforeGetQuery; строки результата
    /// переносятся в T по псевдонимам столбцов (для простых типов T берётся первый столбец).
    /// </summary>
    public abstract class QueryObjectBase<T> : IQueryObject
    {
        private readonly Dictionary<int, string> _strParams = new Dictionary<int, string>();

        /// <summary>
        /// Текст запроса
        /// </summary>
        protected abstract string GetQuery();

        /// <summary>
        /// Вызывается перед получением текста запроса: здесь задаются подстановки SetStrParam.
        /// </summary>
        protected virtual void BeforeGetQuery()
        {
        }

        /// <summary>
        /// Тип, по которому выбирается сессия ActiveRecord.
        /// </summary>
        protected virtual Type QueryTargetType
        {
            get { return typeof(ActiveRecordBase); }
        }

        /// <summary>
        /// Подстановка {index}: text, если condition, иначе пустая строка.
        /// </summary>
        protected void SetStrParam(int index, bool condition, string text)
        {
            _strParams[index] = condition ? text : string.Empty;
        }

        /// <summary>
        /// Подстановка {index}: text, если condition, иначе elseText.
        /// </summary>
        protected void SetStrParam(int index, bool condition, string text, string elseText)
        {
            _strParams[index] = condition ? text : elseText;
        }

        /// <summary>
        /// Подстановка {index}: text всегда.
        /// </summary>
        protected void SetStrParam(int index, string text)
        {
            SetStrParam(index, true, text);
        }

        protected static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        /// <summary>
        /// Выполнить запрос
        /// </summary>
        public T[] Execute()
        {
            var query = new SimpleQuery<T>(QueryTargetType, QueryLanguage.Sql, BuildQuery());
            ApplyParameters(query.Query, (name, value, type) => query.SetParameter(name, value, type),
                (name, list) => query.SetParameterList(name, list));
            if (!IsScalarType(typeof(T)))
            {
                query.SetResultTransformer(Transformers.AliasToBean<T>());
            }
            return Execute(query);
        }

        protected virtual T[] Execute(SimpleQuery<T> query)
        {
            return query.Execute();
        }

        /// <summary>
        /// Выполнить запрос без результата (insert/update/delete) в своей сессии.
        /// </summary>
        public void ExecuteNonQuery()
        {
            ActiveRecordMediator.Execute(QueryTargetType, (session, instance) =>
            {
                ExecuteNonQuery(session);
                return null;
            }, null);
        }

        /// <summary>
        /// Выполнить запрос без результата в переданной сессии.
        /// </summary>
        public void ExecuteNonQuery(ISession session)
        {
            var sqlQuery = session.CreateSQLQuery(BuildQuery());
            ApplyParameters(sqlQuery.QueryString, (name, value, type) => sqlQuery.SetParameter(name, value, type),
                (name, list) => sqlQuery.SetParameterList(name, list));
            sqlQuery.ExecuteUpdate();
        }

        private string BuildQuery()
        {
            _strParams.Clear();
            BeforeGetQuery();
            var text = GetQuery();
            if (_strParams.Count == 0)
            {
                return text;
            }
            var placeholders = Regex.Matches(text, @"\{(\d+)\}").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value));
            var size = Math.Max(_strParams.Keys.Max(), placeholders.DefaultIfEmpty(-1).Max()) + 1;
            var args = new object[size];
            for (var i = 0; i < size; i++)
            {
                string value;
                args[i] = _strParams.TryGetValue(i, out value) ? value : string.Empty;
            }
            return string.Format(text, args);
        }

        /// <summary>
        /// Параметры, которые встречаются в тексте как :Имя; перечисления передаются числами.
        /// </summary>
        private void ApplyParameters(string queryText, Action<string, object, IType> setParameter, Action<string, ICollection> setList)
        {
            var properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (var property in properties)
            {
                var attribute = (ParameterAttribute)Attribute.GetCustomAttribute(property, typeof(ParameterAttribute), true);
                if (attribute == null)
                {
                    continue;
                }
                var name = attribute.Name ?? property.Name;
                if (!Regex.IsMatch(queryText, ":" + Regex.Escape(name) + @"(?!\w)"))
                {
                    continue;
                }
                var value = property.GetValue(this, null);
                var valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (value is IEnumerable && !(value is string) && !(value is byte[]))
                {
                    var list = new ArrayList();
                    foreach (var item in (IEnumerable)value)
                    {
                        list.Add(item != null && item.GetType().IsEnum ? Convert.ToInt32(item) : item);
                    }
                    setList(name, list);
                    continue;
                }
                if (valueType.IsEnum)
                {
                    setParameter(name, value == null ? (object)null : Convert.ToInt32(value), NHibernateUtil.Int32);
                    continue;
                }
                setParameter(name, value, NHibernateUtil.GuessType(valueType));
            }
        }

        private static bool IsScalarType(Type type)
        {
            var t = Nullable.GetUnderlyingType(type) ?? type;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Guid) || t == typeof(DateTime)
                   || t == typeof(decimal) || t == typeof(object) || t == typeof(byte[]);
        }
    }

    /// <summary>
    /// Запрос отчёта: текст в свойстве Query.
    /// </summary>
    public abstract class ReportBaseQuery<T> : QueryObjectBase<T>
    {
        protected abstract string Query { get; }

        protected override string GetQuery()
        {
            return Query;
        }

        /// <summary>
        /// Первая строка результата или default(T).
        /// </summary>
        public T ExecuteScalar()
        {
            return Execute().FirstOrDefault();
        }
    }

    /// <summary>
    /// Запрос одного значения.
    /// </summary>
    public abstract class ScalarQueryObjectBase<T> : QueryObjectBase<T>
    {
        public new T Execute()
        {
            return base.Execute().FirstOrDefault();
        }
    }
}
