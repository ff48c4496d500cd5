/*
 * Projects any sequence into a list of id–name pairs built by caller-supplied selectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;

namespace RBD.Client.Extensions
{
    public static class NameEntityExtensions
    {
        /// <summary>
        /// ToList runs both selectors once per item at once; a null sequence throws from Select.
        /// </summary>
        public static List<INameEntity<TU>> ToNameEntity<T, TU>(this IEnumerable<T> data, Func<T, TU> funcId, Func<T, string> funcString)
        {
            return data
                .Select(item => new NameEntity<TU>
                {
                    ID = funcId(item),
                    Name = funcString(item)
                })
                .Cast<INameEntity<TU>>()
                .ToList();
        }
    }
}
