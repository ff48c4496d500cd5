using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate;
using NHibernate.Transform;
using RBD.Common.Interfaces;
using Criterion = NHibernate.Criterion;

namespace RBD.Client.Domain.DtoQueries
{
    /// <summary>
    /// Базовый запрос для построения DTO объектов
    /// </summary>
    /// <typeparam name="T">Тип домена</typeparam>
    public abstract class BaseDtoQuery<T> where T : IDto
    {
        /// <summary>
        /// Запрос
        /// </summary>
        protected abstract string Query { get; }
        
        /// <summary>
        /// Получить дополнительные условия WHERE
        /// </summary>
        protected abstract string GetQueryWhere(FindType findType);

        /// <summary>
        /// Поиск всех сущностей по идентификаторам
        /// </summary>
        /// <param name="ids">Идентификаторы извлекаемых сущностей</param>
        public IEnumerable<T> FindAll(IEnumerable<Guid> ids)
        {
            return FindAll(ids, FindType.ById);
        }

        public IEnumerable<T> FindAll(IEnumerable<Guid> ids, FindType findType)
        {
            // Materialises the ids once so the emptiness check and the query do not enumerate a
            // lazy sequence twice.
            var enumerable = ids as Guid[] ?? ids.ToArray();
            // An empty id list returns no rows without querying, which also avoids issuing an
            // empty IN ().
            if (enumerable.Any())
            {
                // The WHERE fragment is inserted at {0} and must bind the id list through the :ids
                // parameter that FindHugeData fills.
                var query = string.Format(Query, GetQueryWhere(findType));
                return ActiveRecordExtensions.FindHugeData<T, RbdStations, Guid>(enumerable, query);
            }
            return Enumerable.Empty<T>();
        }
    }
}
