/*
 * Enumerates the non-empty subsets of a sequence by treating each number from 1 to 2^n−1 as a bit
 * mask over element positions. GetVariant picks the elements whose bit is set, and GetAllVariants
 * turns each pick into an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Extensions
{
    public static class CollectionExtensions
    {
        public static IEnumerable<T[]> GetAllVariants<T>(this IEnumerable<T> col)
        {
            // For n elements there are 2^n masks, and starting at 1 skips the empty subset.
            // Example: {a,b} gives masks 1, 2 and 3, yielding [a], [b] and [a,b].
            double count = Math.Pow(2, col.Count());

            for (int i = 1; i < count; i++)
            {
                yield return GetVariant(col, i).ToArray();
            }
        }

        public static IEnumerable<T[]> GetAllVariants<T>(this IEnumerable<T> col, int min, int max)
        {
            double count = Math.Pow(2, col.Count());

            for (int i = 1; i < count; i++)
            {
                if (GetBits(i) == 1)
                {
                    yield return new T[0];
                }
            }
        }

        /// <summary>
        /// Counts set bits by shifting right one bit at a time; for example, 6 (binary 110) gives
        /// 2.
        /// </summary>
        private static int GetBits(int number)
        {
            int bits = 0;
            while (number > 0)
            {
                bits += number & 1;
                number >>= 1;
            }
            return bits;
        }

        private static bool BitIsSet(int number, int bit)
        {
            return ((number >> bit) & 1) > 0;
        }

        public static IEnumerable<T> GetVariant<T>(IEnumerable<T> col, int number)
        {
            for (int i = 0; i < col.Count(); i++)
            {
                if (BitIsSet(number, i))
                {
                    yield return col.ElementAt(i);
                }
            }
        }
    }
}
