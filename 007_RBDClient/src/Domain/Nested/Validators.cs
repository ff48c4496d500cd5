using System;
using RBD.Client.Common.Attributes;

namespace RBD.Client.Domain.Nested
{
    /// <summary>
    /// Проверка ФИО: фамилия и имя заполнены, в частях ФИО нет недопустимых символов.
    /// </summary>
    public class FioValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            var fio = value as Fio;
            if (fio == null)
            {
                return "ФИО не заполнено";
            }
            if (string.IsNullOrEmpty(fio.Surname == null ? null : fio.Surname.Trim()))
            {
                return "фамилия не заполнена";
            }
            if (string.IsNullOrEmpty(fio.Name == null ? null : fio.Name.Trim()))
            {
                return "имя не заполнено";
            }
            var nameValidator = new NameValidator();
            return nameValidator.Validate(fio.Surname) ?? nameValidator.Validate(fio.Name) ?? nameValidator.Validate(fio.SecondName);
        }
    }

    /// <summary>
    /// Проверка года (число или строка): четыре цифры, не раньше 1900 и не позже текущего года.
    /// Пустое значение проверяет NullValidator.
    /// </summary>
    public class YearValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            if (value == null || value.ToString().Trim().Length == 0)
            {
                return null;
            }
            int year;
            var text = value.ToString().Trim();
            if (text.Length != 4 || !int.TryParse(text, out year))
            {
                return "год должен состоять из четырёх цифр";
            }
            if (year < 1900 || year > DateTime.Now.Year)
            {
                return string.Format("год должен быть от 1900 до {0}", DateTime.Now.Year);
            }
            return null;
        }
    }
}
