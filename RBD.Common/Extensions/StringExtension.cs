using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RBD
{
    /// <summary>
    /// Проверки и преобразования строк.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// string.Format над строкой-шаблоном.
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// Логическое значение текстом, как его показывает клиент: «Да» или «Нет».
        /// </summary>
        public static string AsString(this bool value)
        {
            return value ? "Да" : "Нет";
        }

        private static readonly Regex Cyrillic = new Regex(@"^[А-Яа-яЁё \-]+$");
        private static readonly Regex CyrillicWithDigits = new Regex(@"^[А-Яа-яЁё0-9]+$");

        // Серия документа: кириллица, цифры и «-»; или латиница, цифры и «-»;
        // или кириллица и латинские буквы римских цифр (I, V, X, L, C, D, M) и «-».
        private static readonly Regex DocSeries = new Regex(@"^([А-Яа-яЁё0-9\-]+|[A-Za-z0-9\-]+|[А-Яа-яЁёIVXLCDM\-]+)$");

        private static readonly Dictionary<char, string> Translit = new Dictionary<char, string>
        {
            {'а', "a"}, {'б', "b"}, {'в', "v"}, {'г', "g"}, {'д', "d"}, {'е', "e"}, {'ё', "e"},
            {'ж', "zh"}, {'з', "z"}, {'и', "i"}, {'й', "y"}, {'к', "k"}, {'л', "l"}, {'м', "m"},
            {'н', "n"}, {'о', "o"}, {'п', "p"}, {'р', "r"}, {'с', "s"}, {'т', "t"}, {'у', "u"},
            {'ф', "f"}, {'х', "kh"}, {'ц', "ts"}, {'ч', "ch"}, {'ш', "sh"}, {'щ', "shch"},
            {'ъ', ""}, {'ы', "y"}, {'ь', ""}, {'э', "e"}, {'ю', "yu"}, {'я', "ya"}
        };

        /// <summary>
        /// В строке нет управляющих символов (все коды не меньше 32, пробел допустим).
        /// </summary>
        public static bool IsAllCharsGt32(this string text)
        {
            return text == null || text.All(c => c >= 32);
        }

        /// <summary>
        /// Только кириллица, пробел и дефис; пустая строка и null не проходят.
        /// </summary>
        public static bool IsCyrillic(this string text)
        {
            return !string.IsNullOrEmpty(text) && Cyrillic.IsMatch(text);
        }

        /// <summary>
        /// Только кириллица и цифры.
        /// </summary>
        public static bool IsCyrillicWithDigits(this string text)
        {
            return !string.IsNullOrEmpty(text) && CyrillicWithDigits.IsMatch(text);
        }

        /// <summary>
        /// Допустимая серия документа (см. DocSeries).
        /// </summary>
        public static bool IsDocSeries(this string text)
        {
            return !string.IsNullOrEmpty(text) && DocSeries.IsMatch(text);
        }

        /// <summary>
        /// Элементы в одинарных кавычках через запятую: 'a', 'b' (для IN (...)).
        /// </summary>
        public static string ListToString(this IEnumerable list)
        {
            return ListToString(list, false, string.Empty);
        }

        /// <summary>
        /// Элементы через запятую, без кавычек при withoutQuotes; к каждому элементу
        /// дописывается suffix (например, " desc").
        /// </summary>
        public static string ListToString(this IEnumerable list, bool withoutQuotes, string suffix = "")
        {
            var format = withoutQuotes ? "{0}{1}" : "'{0}'{1}";
            return string.Join(", ", list.Cast<object>().Select(x => string.Format(format, x, suffix)).ToArray());
        }

        /// <summary>
        /// Элементы через separator, без кавычек.
        /// </summary>
        public static string ListToString(this IEnumerable list, char separator)
        {
            return ListToString(list, separator.ToString());
        }

        /// <summary>
        /// Элементы через separator, без кавычек.
        /// </summary>
        public static string ListToString(this IEnumerable list, string separator)
        {
            return string.Join(separator, list.Cast<object>().Select(x => Convert.ToString(x)).ToArray());
        }

        /// <summary>
        /// Преобразует строку к T (числа, Guid, перечисления, в т.ч. Nullable); пустая или
        /// непреобразуемая строка даёт default(T).
        /// </summary>
        public static T To<T>(this string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return default(T);
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (type.IsEnum)
                    return (T)Enum.Parse(type, text.Trim(), true);
                var converter = TypeDescriptor.GetConverter(type);
                return (T)converter.ConvertFromInvariantString(text.Trim());
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Транслитерация кириллицы латиницей (регистр первой буквы сохраняется); прочие символы
        /// не меняются.
        /// </summary>
        public static string Transliterate(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            var result = new StringBuilder();
            foreach (var c in text)
            {
                string latin;
                if (Translit.TryGetValue(char.ToLower(c), out latin))
                    result.Append(char.IsUpper(c) && latin.Length > 0 ? char.ToUpper(latin[0]) + latin.Substring(1) : latin);
                else
                    result.Append(c);
            }
            return result.ToString();
        }

        /// <summary>
        /// Только цифры строки (null — пустая строка): «123-456-789 01» даёт «12345678901».
        /// </summary>
        public static string GetNumericSymbols(this string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : new string(text.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// СНИЛС в виде «000-000-000 00» из его 11 цифр; строка с другим числом цифр — только её цифры.
        /// </summary>
        public static string ToSnilsFormat(this string text)
        {
            var digits = text.GetNumericSymbols();
            if (digits.Length != 11)
                return digits;
            return string.Format("{0}-{1}-{2} {3}", digits.Substring(0, 3), digits.Substring(3, 3), digits.Substring(6, 3), digits.Substring(9, 2));
        }
    }
}
