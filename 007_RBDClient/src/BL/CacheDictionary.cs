using System;
using System.Collections;
using System.Collections.Generic;
using Castle.ActiveRecord;
using NHibernate;

namespace RBD.Client.BL
{
    /// <summary>
    /// Кэш справочников: все записи сущности T читаются из БД при первом обращении и хранятся
    /// до Clear. Один экземпляр на приложение (из контейнера).
    /// </summary>
    public class CacheDictionary
    {
        private readonly Dictionary<Type, object> _cache = new Dictionary<Type, object>();
        private readonly object _syncRoot = new object();

        /// <summary>
        /// Все записи сущности T
        /// </summary>
        public HashSet<T> FindAll<T>() where T : class
        {
            lock (_syncRoot)
            {
                object items;
                if (!_cache.TryGetValue(typeof(T), out items))
                {
                    items = Load<T>();
                    _cache[typeof(T)] = items;
                }
                return (HashSet<T>)items;
            }
        }

        /// <summary>
        /// Сбросить записи сущности T (перечитаются при следующем обращении)
        /// </summary>
        public void Clear<T>()
        {
            lock (_syncRoot)
            {
                _cache.Remove(typeof(T));
            }
        }

        /// <summary>
        /// Сбросить весь кэш
        /// </summary>
        public void Clear()
        {
            lock (_syncRoot)
            {
                _cache.Clear();
            }
        }

        private static HashSet<T> Load<T>() where T : class
        {
            var list = (IList)ActiveRecordMediator.Execute(typeof(T),
                (session, instance) => session.CreateCriteria(typeof(T)).List<T>(), null);
            var result = new HashSet<T>();
            foreach (T item in list)
            {
                result.Add(item);
            }
            return result;
        }
    }
}
