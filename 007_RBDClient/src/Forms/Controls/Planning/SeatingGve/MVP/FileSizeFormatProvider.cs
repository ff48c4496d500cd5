using System;
using System.Globalization;

namespace RBD.Client.Common.FormatProviders
{
    /// <summary>
    /// Размер файла в байтах по формату "fs" пишется в единицах, где число не меньше 1:
    /// "512 Б", "1,5 КБ", "10 МБ" (основание 1024, до одного знака после запятой).
    /// Прочие форматы и значения пишутся как обычно.
    /// </summary>
    public class FileSizeFormatProvider : IFormatProvider, ICustomFormatter
    {
        private static readonly string[] Units = { "Б", "КБ", "МБ", "ГБ", "ТБ" };

        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (format != "fs" || arg == null || !IsNumber(arg))
            {
                var formattable = arg as IFormattable;
                return formattable != null ? formattable.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(arg, CultureInfo.CurrentCulture);
            }
            var size = Convert.ToDecimal(arg, CultureInfo.InvariantCulture);
            var unit = 0;
            while (Math.Abs(size) >= 1024 && unit < Units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return string.Format(CultureInfo.GetCultureInfo("ru-RU"), "{0:0.#} {1}", size, Units[unit]);
        }

        private static bool IsNumber(object arg)
        {
            return arg is byte || arg is short || arg is int || arg is long || arg is ushort || arg is uint || arg is ulong || arg is decimal || arg is double || arg is float;
        }
    }
}
