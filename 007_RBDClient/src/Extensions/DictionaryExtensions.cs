/*
 * Adds items to a dictionary used as a set, with each item as both key and value.
 */
using System.Collections.Generic;

namespace RBD.Client.Extensions
{
    /// <summary>
    /// Методы рассширяющие стандартные коллекции
    /// </summary>
    public static class DictionaryExtensions
    {
        public static void UnionWith<TEntityDto>(this Dictionary<TEntityDto, TEntityDto> dic, IEnumerable<TEntityDto> items)
        {
            foreach (var item2Add in items)
            {
                // An item already present is skipped, so the first stored instance stays in place.
                if (dic.ContainsKey(item2Add)) continue;

                dic.Add(item2Add, item2Add);
            }
        }
    }
}
