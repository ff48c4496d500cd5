using System;
using System.Collections.Generic;

namespace RBD
{
    /// <summary>
    /// Цепочки обращений, терпимые к null (x.With(a =&gt; a.B).Return(b =&gt; b.C, "---")), и
    /// действие над каждым элементом последовательности.
    /// </summary>
    public static class MonadicExtensions
    {
        /// <summary>
        /// evaluator(o), или null, если o == null.
        /// </summary>
        public static TResult With<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator)
            where TInput : class
            where TResult : class
        {
            return o == null ? null : evaluator(o);
        }

        /// <summary>
        /// evaluator(o), или failureValue, если o == null.
        /// </summary>
        public static TResult Return<TInput, TResult>(this TInput o, Func<TInput, TResult> evaluator, TResult failureValue)
            where TInput : class
        {
            return o == null ? failureValue : evaluator(o);
        }

        /// <summary>
        /// Выполняет action для каждого элемента сразу (последовательность перечисляется здесь).
        /// </summary>
        public static void Do<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>
        /// Последовательность null или пуста.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            if (source == null)
                return true;
            using (var enumerator = source.GetEnumerator())
                return !enumerator.MoveNext();
        }

        /// <summary>
        /// Есть ли ключ в словаре; если нет — вызывается notFound.
        /// </summary>
        public static bool TryFind<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Action notFound)
        {
            if (dictionary.ContainsKey(key))
                return true;
            if (notFound != null)
                notFound();
            return false;
        }
    }
}
