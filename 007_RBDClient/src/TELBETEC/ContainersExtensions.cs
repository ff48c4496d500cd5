namespace TELBETEC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Содержит методы расширения для контейнеров, реализующих <see cref="IEnumerable{T}"/>.
    /// </summary>
    public static class ContainersExtensions
    {
        #region Methods (3 public)

        /// <summary>
        /// Возвращает перемешанную копию исходного контейнера.       
        /// </summary>
        /// <typeparam name="T">Объекты, содержащиеся в контейнере.</typeparam>
        /// <param name="source">Контейнер <see cref="IEnumerable{T}"/>.</param>
        /// <returns>Семпл рандомный из контейнера</returns>
        public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source)
        {
            // The source is copied into a private array up front, so later changes to it do not
            // affect this shuffle and the swaps never touch the caller's collection.
            T[] array = source.ToArray();
            Random random = new Random((int)DateTime.Now.Ticks);
            for (int i = 0; i < array.Length; i++)
            {
                // Picks from the not-yet-returned tail [i, Length); with 4 items, i=1 picks among
                // indices 1..3.
                int index = random.Next(i, array.Length);
                yield return array[index];
                // Moves the unreturned item at i into the freed slot, so the tail still holds
                // exactly the items not yet yielded.
                array[index] = array[i];
            }

            yield break;
        }

        /// <summary>
        /// Возвращает первый рандомный из коллекции.
        /// </summary>
        /// <typeparam name="T">Объекты, содержащиеся в контейнере.</typeparam>
        /// <param name="source">Исходный массив.</param>
        /// <returns>Первый рандомный объект.</returns>
        public static T NextRandom<T>(this IEnumerable<T> source)
        {
            Random r = new Random((int)DateTime.Now.Ticks);
            // An empty source gives Next(0, 0) = 0 and then ToArray()[0] throws
            // IndexOutOfRangeException.
            return source.Skip(r.Next(0, source.Count())).Take(1).ToArray()[0];
        }

        /// <summary>
        /// Возвращает перемешанную копию исходного контейнера. рандом перестраховка       
        /// </summary>
        /// <typeparam name="T">Объекты, содержащиеся в контейнере.</typeparam>
        /// <param name="source">Контейнер <see cref="IEnumerable{T}"/>.</param>
        /// <returns>Семпл рандомный из контейнера</returns>
        public static IEnumerable<T> Radomized<T>(this IEnumerable<T> source)
        {
            List<T> el = new List<T>(source);
            while (el.Count >= 1)
            {
                // Each pass builds a new ticks-seeded Random inside NextRandom, so quick
                // successive calls can get the same seed.
                T rnd = el.NextRandom();
                // Remove drops the first equal element, so duplicates still come out once per
                // copy.
                el.Remove(rnd);
                yield return rnd;              
            }

            yield break;
        }
        #endregion Methods
    }
}
