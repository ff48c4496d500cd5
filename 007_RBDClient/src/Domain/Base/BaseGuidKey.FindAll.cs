using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Castle.ActiveRecord;

using NHibernate.Criterion;

namespace RBD.Client.Domain.Base
{
    public abstract partial class BaseGuidKey<T>
    {
        /// <summary>
        /// Entities whose property (a name of the entity's Columns, e.g. "Participant.Id") takes one
        /// of the values, in batches of 200 as FindAll(Guid[]) loads them. The values may come
        /// nested (arrays of ids) and as entities, which stand for their Id, so what one such
        /// search returns can be handed to the next; no values, no query.
        /// </summary>
        public static T[] FindAll(string column, IEnumerable values)
        {
            var keys = Keys(values).Distinct().ToArray();
            var result = new List<T>();
            for (var i = 0; i < keys.Length; i += 200)
            {
                result.AddRange(ActiveRecordBase<T>.FindAll(Restrictions.In(column, keys.Skip(i).Take(200).ToArray())));
            }
            return result.ToArray();
        }

        private static IEnumerable<object> Keys(IEnumerable values)
        {
            foreach (var value in values)
            {
                if (value is IGuidKey)
                    yield return ((IGuidKey)value).Id;
                else if (value is IEnumerable && !(value is string))
                    foreach (var key in Keys((IEnumerable)value))
                        yield return key;
                else if (value != null)
                    yield return value;
            }
        }
    }
}
