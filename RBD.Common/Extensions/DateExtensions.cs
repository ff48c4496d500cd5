using System;
using System.Globalization;

namespace RBD
{
    /// <summary>
    /// Даты экзаменов: в базе и файлах обмена дата экзамена хранится строкой "yyyy.MM.dd",
    /// на экране показывается как "dd.MM.yyyy".
    /// </summary>
    public static class DateExtensions
    {
        /// <summary>
        /// Формат даты экзамена в базе
        /// </summary>
        public const string ExamDateFormat = "yyyy.MM.dd";

        /// <summary>
        /// Формат даты на экране
        /// </summary>
        public const string ShortDateFormat = "dd.MM.yyyy";

        /// <summary>
        /// Дата в виде даты экзамена ("yyyy.MM.dd")
        /// </summary>
        public static string ToExamDateString(this DateTime date)
        {
            return date.ToString(ExamDateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Дата в виде даты экзамена ("yyyy.MM.dd"); нет даты — null
        /// </summary>
        public static string ToExamDateString(this DateTime? date)
        {
            return date.HasValue ? date.Value.ToExamDateString() : null;
        }

        /// <summary>
        /// Дата экзамена, записанная строкой (в любом понятном виде), в виде даты экзамена ("yyyy.MM.dd")
        /// </summary>
        public static string ToExamDateString(this string date)
        {
            return date.ToDate().ToExamDateString();
        }

        /// <summary>
        /// Дата для показа ("dd.MM.yyyy")
        /// </summary>
        public static string ToShortDate(this DateTime date)
        {
            return date.ToString(ShortDateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Дата для показа ("dd.MM.yyyy"); нет даты — пустая строка
        /// </summary>
        public static string ToShortDate(this DateTime? date)
        {
            return date.HasValue ? date.Value.ToShortDate() : string.Empty;
        }

        /// <summary>
        /// Дата из строки: дата экзамена "yyyy.MM.dd" или дата в формате текущей культуры
        /// </summary>
        /// <exception cref="FormatException">Строка не является датой</exception>
        public static DateTime ToDate(this string date)
        {
            DateTime result;
            if (DateTime.TryParseExact(date, ExamDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return result;
            }
            return DateTime.Parse(date);
        }

        /// <summary>
        /// Дата экзамена, записанная строкой, для показа ("dd.MM.yyyy"); пустая строка остается пустой
        /// </summary>
        public static string ToDateString(this string date)
        {
            return string.IsNullOrEmpty(date) ? string.Empty : date.ToDate().ToShortDate();
        }
    }
}
