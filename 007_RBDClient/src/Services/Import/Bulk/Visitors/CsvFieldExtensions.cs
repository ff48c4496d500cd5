using System;
using System.Globalization;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Services.Import.Bulk.Visitors
{
    /// <summary>
    /// Field parsers of the CSV readers: each reads one field of a line; a field that does not
    /// parse adds a CSV error to the record read (naming the field and the line) and gives the
    /// type's empty value, so that the rest of the line is still read. A nullable parser takes an
    /// empty field as null.
    /// </summary>
    public static class CsvFieldExtensions
    {
        private static readonly CultureInfo Russian = CultureInfo.GetCultureInfo("ru-RU");

        public static Guid GetGuid<T>(this string value, string name, ref T data, int line) where T : IImportEntity
        {
            return GetNullableGuid(value, name, ref data, line, true) ?? Guid.Empty;
        }

        public static Guid? GetNullableGuid<T>(this string value, string name, ref T data, int line) where T : IImportEntity
        {
            return GetNullableGuid(value, name, ref data, line, false);
        }

        public static int GetInt32<T>(this string value, string name, ref T data, int line) where T : IImportEntity
        {
            return GetInt32(value, name, int.MaxValue, ref data, line);
        }

        /// <summary>An integer of at most maxLength digits (the flags of one digit).</summary>
        public static int GetInt32<T>(this string value, string name, int maxLength, ref T data, int line) where T : IImportEntity
        {
            int result;
            var text = (value ?? string.Empty).Trim();
            if (text.Length == 0 || text.TrimStart('-').Length > maxLength || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                Error(data, name, value, line);
                return 0;
            }
            return result;
        }

        public static int? GetNullableInt32<T>(this string value, string name, ref T data, int line) where T : IImportEntity
        {
            if (string.IsNullOrEmpty((value ?? string.Empty).Trim()))
                return null;
            return GetInt32(value, name, ref data, line);
        }

        /// <summary>1 or 0 (true/false also read).</summary>
        public static bool GetBoolean<T>(this string value, string name, ref T data, int line) where T : IImportEntity
        {
            var text = (value ?? string.Empty).Trim();
            if (text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase)) return true;
            if (text == "0" || string.Equals(text, "false", StringComparison.OrdinalIgnoreCase)) return false;
            Error(data, name, value, line);
            return false;
        }

        public static bool? GetNullableBoolean<T>(this string value, string name, ref T data, int line) where T : IImportEntity
        {
            if (string.IsNullOrEmpty((value ?? string.Empty).Trim()))
                return null;
            return GetBoolean(value, name, ref data, line);
        }

        public static DateTime GetDateTime<T>(this string value, string name, ref T data, int line) where T : IImportEntity
        {
            try
            {
                return ParseDate((value ?? string.Empty).Trim());
            }
            catch (FormatException)
            {
                Error(data, name, value, line);
                return DateTime.MinValue;
            }
        }

        /// <summary>The code of the sex (1 male, 2 female); null when empty.</summary>
        public static int? GetNullableSex<T>(this string value, string name, ref T data, int line) where T : IImportEntity
        {
            var sex = GetNullableInt32(value, name, ref data, line);
            if (sex.HasValue && sex.Value != (int)Gender.Male && sex.Value != (int)Gender.Female)
            {
                Error(data, name, value, line);
                return null;
            }
            return sex;
        }

        /// <summary>The text without outer spaces, its first letter capital; null when empty.</summary>
        public static string GetUpperLetter(this string value)
        {
            var text = (value ?? string.Empty).Trim();
            return text.Length == 0 ? null : text.ToUpperLetter();
        }

        /// <summary>A date as the client writes it (invariant MM/dd/yyyy) or as it is typed in Russian (day first).</summary>
        public static DateTime ParseDate(string text)
        {
            DateTime result;
            if (DateTime.TryParseExact(text, new[] { "G", "d" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out result) ||
                DateTime.TryParse(text, Russian, DateTimeStyles.None, out result))
                return result;
            throw new FormatException(text);
        }

        private static Guid? GetNullableGuid<T>(string value, string name, ref T data, int line, bool required) where T : IImportEntity
        {
            var text = (value ?? string.Empty).Trim();
            if (text.Length == 0 && !required)
                return null;
            Guid result;
            if (!Guid.TryParse(text, out result))
            {
                Error(data, name, value, line);
                return null;
            }
            return result;
        }

        private static void Error(IImportEntity data, string name, string value, int line)
        {
            data.AddCsvError(string.Format("Неверное значение поля «{0}»: {1}", name, value), line);
        }
    }
}
