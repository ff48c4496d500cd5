using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace RBD.Client.Services
{
    internal static class DataValidators
    {
        // Строка, используемая для формера проверки регулярного выражения для домена (не содержит порты и надстройки)
        private const string DomainNameTmpl = @"^([a-z0-9]{1,})([a-z0-9-.]*)\.([a-z]{2,6})$";
        // Строка, используемая для формера проверки регулярного выражения для домена (на кириллице) (не содержит порты и надстройки)
        private const string DomainNameTmplCyr = @"^([а-я0-9]{1,})([а-я0-9-.]*)\.([а-я]{2,6})$";
        // Строка, используемая для формера проверки регулярного выражения для ip-адреса
        private const string IpAddressTmpl = @"^([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])\.([01]?\d\d?|2[0-4]\d|25[0-5])$";
        // Строка, используемая для формера проверки регулярного выражения для телефонов
        private const string PhoneTmpl = @"^(\+\d)?\d*\(\d[\d-]*\)\d[\d-]*.*$";
        // Строка, используемая для формера проверки регулярного выражения для Url-адреса
        private const string UrlTmpl = @"^((https?|ftp)\:\/\/)?([a-z0-9]{1,})([a-z0-9-_.]*)\.([a-z]{2,6})(\/[^а-я]*)?$";
        // Строка, используемая для формера проверки регулярного выражения для Url-адреса
        private const string UrlTmplCyr = @"^((https?|ftp)\:\/\/)?(www\.)?([а-яё0-9]{1,})([а-яё0-9-_.]*)\.([а-я]{2,6})(\/[^а-я]*)?$";
        // Строка, используемая для формера проверки регулярного выражения для почтового адреса
        private const string EmailTmpl = @"^([0-9a-z_][._\-0-9a-z]*)@((?:[0-9a-z][\-0-9a-z]*\.)*(?:[0-9a-z][\-0-9a-z]*[0-9a-z]\.)+[a-z]{2,6})$";

        private delegate bool CheckMethod(string value);

        /// <summary>
        /// Проверка корректности строки с именем домена
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsDomainNameString(Object value)
        {
            return CheckString(IsDomainName, value);
        }
          /// <summary>
        /// Проверка корректности строки с именем домена
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsDomainName(string text)
        {
            // Empty text is valid. The Latin pattern is tried first and the Cyrillic one only if
            // it fails, so a name that mixes scripts matches neither. Text is lowercased and
            // trimmed first, so "Example.COM " passes.
            if (!string.IsNullOrEmpty(text))
            {
                if (!Regex.Match(text.ToLower().Trim(), DomainNameTmpl).Success)
                {
                    return Regex.Match(text.ToLower().Trim(), DomainNameTmplCyr).Success;
                }
            }
            return true;
        }

        /// <summary>
        /// Проверка корректности строки с IP-адресом
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsIpAddressString(Object value)
        {
            return CheckString(IsIpAddress, value);
        }

        /// <summary>
        /// Проверка корректности IP-адреса
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsIpAddress(string text)
        {
            return string.IsNullOrEmpty(text) || Regex.Match(text.ToLower().Trim(), IpAddressTmpl).Success;
        }

        private static bool IsEmptyString(object value)
        {
            return value == null || string.IsNullOrEmpty(value.ToString());
        }

        /// <summary>
        /// Splits the value on ';' and requires every entry to pass. Null or empty input counts as
        /// valid. Entries are not trimmed here, but each checker trims its text, so "a.ru; b.ru"
        /// passes. An empty entry, as in "a.ru;;b.ru", also passes because every checker accepts
        /// empty text.
        /// </summary>
        private static bool CheckString(CheckMethod checkMethod, object value)
        {
            if (IsEmptyString(value)) return true;
            var entries = value.ToString().Split(';');
            if (entries.Any(entry => !checkMethod(entry)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Проверка корректности строки с телефонами
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsPhonesString(Object value)
        {
            return CheckString(IsPhone, value);
        }

        /// <summary>
        /// Проверка корректности телефона
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsPhone(string text)
        {
            // The '#' and character-code checks run on the untrimmed text before the regex. The
            // pattern requires a bracketed group of digits, so "+7(495)123-45-67" passes and
            // "4951234567" fails.
            if (string.IsNullOrEmpty(text))
                return true;

            // не могут содержаться символы кодом выше 32 и  символ '#'
            if (text.Contains("#") || !RBD.StringExtension.IsAllCharsGt32(text))
                return false;

            return Regex.Match(text.ToLower().Trim(), PhoneTmpl).Success;
        }

        /// <summary>
        /// Проверка корректности строки с Url-адресрами
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsUrlsString(Object value)
        {
            return CheckString(IsUrl, value);
        }

        /// <summary>
        /// Проверка корректности Url-адреса
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsUrl(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                if (!Regex.Match(text.ToLower().Trim(), UrlTmpl).Success)
                {
                    return Regex.Match(text.ToLower().Trim(), UrlTmplCyr).Success;
                }
            }
            return true;
        }

        /// <summary>
        /// Проверка корректности строки с адресом е-майл
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsEmailsString(Object value)
        {
            return CheckString(IsEmail, value);
        }

        /// <summary>
        /// Проверка корректности адреса е-майл
        /// </summary>
        /// <param name="text">Проверяемая строка</param>
        /// <returns>false - найдена ошибка, true - ошибки не найдено</returns>
        public static bool IsEmail(string text)
        {
            return string.IsNullOrEmpty(text) || Regex.Match(text.ToLower().Trim(), EmailTmpl).Success;
        }
    }
}
