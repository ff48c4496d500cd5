using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RBD
{
    /// <summary>
    /// Сравнение наборов и проверки ФИО, общие для карточек, импорта и выгрузки.
    /// </summary>
    public static class EntityExtentions
    {
        private static readonly Regex FullNameCyrillic = new Regex(@"^[А-Яа-яЁё \-]*$");

        /// <summary>
        /// Наборы состоят из одних и тех же элементов (порядок не важен, повторы считаются).
        /// Оба null — равны, один null — нет.
        /// </summary>
        public static bool IsCollectionsEquals<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }
            var counts = new Dictionary<T, int>();
            var nulls = 0;
            foreach (var item in first)
            {
                if (item == null) { nulls++; continue; }
                int count;
                counts.TryGetValue(item, out count);
                counts[item] = count + 1;
            }
            foreach (var item in second)
            {
                if (item == null) { nulls--; continue; }
                int count;
                if (!counts.TryGetValue(item, out count) || count == 0)
                {
                    return false;
                }
                counts[item] = count - 1;
            }
            return nulls == 0 && counts.Values.All(x => x == 0);
        }

        /// <summary>
        /// Часть ФИО: только кириллица, пробел и дефис; пустая строка и null проходят
        /// (обязательность поля проверяется отдельно).
        /// </summary>
        public static bool IsFullNameCyrillic(this string text)
        {
            return string.IsNullOrEmpty(text) || FullNameCyrillic.IsMatch(text);
        }

        /// <summary>
        /// Первая буква заглавная, остальное как есть.
        /// </summary>
        public static string ToUpperLetter(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return char.ToUpper(text[0]) + text.Substring(1);
        }
    }
}
