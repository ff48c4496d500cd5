namespace RBD.Client.Common.Attributes
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;

    using Services;

    public class PhoneValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            return DataValidators.IsPhonesString(value) ? null : "Некорректный номер телефона";
        }
    }

    public class EmailValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            return DataValidators.IsEmailsString(value) ? null : "Некорректный e-mail";
        }
    }

    public class DocSeriesValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            if (value == null)
            {
                return null;
            }
            else if (!StringExtension.IsDocSeries(value.ToString()))
            {
                return "не соответствует формату";
            }

            return null;
        }
    }

    public class CyrillicWithDigitsValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            if (value == null)
            {
                return null;
            }
            else if (!StringExtension.IsCyrillicWithDigits(value.ToString()))
            {
                return "должно содержать русские буквы и цифры";
            }

            return null;
        }
    }

    public class UrlValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            return DataValidators.IsUrlsString(value) ? null : "Некорректный адрес сайта";
        }
    }

    public class DateValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            // Blank input passes; use NullValidator when the field is required.
            if (value == null || value.ToString().Trim().Length == 0)
            {
                return null;
            }

            // The pattern is not anchored, so it matches anywhere in the text, and it checks only
            // ranges: 31.02.2019 passes, and "x01.01.2000y" passes too.
            const string DatePattern = @"(0[1-9]|[12][0-9]|3[01])[- /.](0[1-9]|1[012])[- /.](19|20)\d\d";

            return !Regex.Match(value.ToString(), DatePattern).Success ?
                string.Format("дата {0} не соответствует формату ДД.ММ.ГГГГ", value) : null;
        }
    }

    public class CyrillicValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            if (value == null)
            {
                return null;
            }
            else if (!StringExtension.IsCyrillic(value.ToString()))
            {
                return "должно быть набрано на русском";
            }

            return null;
        }
    }

    public class RangeValidator : CustomPropertyValidator
    {
        private readonly object[] Values;

        public RangeValidator(params object[] values)
        {
            Values = values;
        }

        public string ErrorMessage { get; set; }

        public override string Validate(object value)
        {
            // Empty or whitespace values are valid; otherwise the value must be Equal to one of
            // the listed values, with no type conversion.
            if (value == null || value.ToString().Trim().Length == 0)
                return null;

            bool isValid = false;
            foreach (object t in Values)
            {
                if (object.Equals(value, t))
                {
                    isValid = true;
                    break;
                }
            }

            return !isValid ?
                   ErrorMessage != null ?
                   ErrorMessage : string.Format(
                   "значение {0} недопустимо ({1})",
                   value is System.Enum ? (int)value : value,
                   string.Join(", ", Values.Select(x => Convert.ToString(x is System.Enum ? (int)x : x)).ToArray()))
                   : null;
        }
    }

    /// <summary>
    /// Аттрибут для полей, значения которых должны быть уникальны внутри группы столбцов.
    /// GroupColumn - название свойства, которое используется для разделения записей на группы, <see langword="null"/> означает, что у записей нет внутренних групп
    /// </summary>
    /// <remarks>
    /// Устанавливать данный аттрибут предполагается для полей, которые есть во всех группах (находящихся на одном уровне)
    /// Применение аттрибута не для полей во всех группах - не предпологается
    /// Поле, определяющее группу - другим аттрибутом UniqueValidator не обрабатывать
    /// В случае, когда свойство с таким error message уже установлено, более длинное сообщение (за счет перечня
    /// повторяющихся полей для разных полей одной записи и групп записей) теряется в пользу более короткого (установленного первым)
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class CustomResultSetValidator : CustomRbdValidatorAttribute, ICustomResultSetValidator
    {
        public string GroupColumn { get; set; }

        public abstract string Validate(PropertyInfo property, object value, object controlValue, object[] resultSet);
    }

    /// <summary>
    /// Аттрибут для полей, значения которых должны быть уникальны внутри области (группы). UniqueValidatorAttribute может применяться по крайней мере двумя способами:
    /// 1) поля с аттрибутом UniqueValidatorAttribute должны быть уникальны в пределах всей ResultSet - UniqueValidator устанавливается на эти поля один, по умолчанию свойство GroupColumn должно произовать <see langword="null"/>
    /// 2) в аттрибут передается название свойства, которое определяет принадлежность записи к некоторой группе. Это значит, что уникальность поля требуется определить внутри такой группы.
    /// Применение данного аттрибута к полю в то время как некоторые другие записи (не из той же группы) содержат одинаковые значения полей - не предпологается
    /// </summary>
    /// <remarks>
    /// Устанавливать данный аттрибут предполагается для полей, которые есть во всех областях валидации
    /// Применение аттрибута не к полям, которые есть во всех записях (таблицах в базе), подлежащие валидации - не предпологается
    /// </remarks>
    public class UniqueValidator : CustomResultSetValidator
    {
        /// <summary>
        /// Counts matching records across resultSet and reports a duplicate only when the count
        /// exceeds one. This relies on the record that owns value being in resultSet itself.
        /// </summary>
        public override string Validate(PropertyInfo property, object value, object controlValue, object[] resultSet)
        {
            if (value == null || value.ToString().Trim().Length == 0)
            {
                return null;
            }

            var timesFound = 0;

            foreach (var rec in resultSet)
            {
                // GetProperty returns null for a missing GroupColumn, and the GetValue call then
                // throws, so every record must have that property.
                var controlRec = GroupColumn == null ? null : rec.GetType().GetProperty(GroupColumn).GetValue(rec, null);

                // На случай, когда Nullable<T> (или что то, что допускает null) равно null
                if ((controlRec == null && controlValue != null) || (controlValue == null && controlRec != null))
                {
                    continue;
                }

                // Group values are compared by their string form, so values of different types
                // that print the same text fall into the same group.
                if ((controlRec == null ? string.Empty : controlRec.ToString() ) != (controlValue == null ? string.Empty : controlValue.ToString()))
                {
                    continue;
                }

                object val = property.GetValue(rec, null);

                if (val == null || val.ToString().Trim().Length == 0)
                {
                    continue;
                }

                // Comparison is ordinal and case-sensitive, and it does not trim: "A1" and "A1 "
                // count as different values.
                if (val.ToString() == value.ToString())
                {
                    timesFound++;
                    // Two hits already prove a duplicate, so the scan stops early.
                    if( timesFound >1 ) // нету смысли идти дальше
                        break;
                }
            }

            return timesFound > 1 ? string.Format("значение {0} не уникально", value) : null;
        }
    }

    public class NotOnlyDigitValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            if (value == null)
                return null;

            // Any non-digit clears the flag. An empty string stays flagged, so the length check
            // below lets it pass.
            var isNumber = true;
            foreach (var c in value.ToString())
            {
                if (!char.IsDigit(c))
                {
                    isNumber = false;
                }
            }

            if (isNumber && value.ToString().Length > 0)
            {
                return "значение не должно состоять только из цифр";
            }

            return null;
        }
    }

    public class NullValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            if (value == null || value.ToString().Trim().Length == 0)
            {
                return "не заполнено";
            }

            return null;
        }
    }

    public class NameValidator : CustomPropertyValidator
    {
        /// <summary>
        /// '#' is stored as an int code, and each character is compared against it through implicit
        /// char-to-int conversion.
        /// </summary>
        private readonly int[] invalidCharCodes = new int[] { Convert.ToChar("#") };

        public override string Validate(object value)
        {
            if (value == null)
                return null;

            foreach (var ch in value.ToString())
            {
                var invalidCodes = invalidCharCodes.ToList();
                if (invalidCodes.Exists(x => x == ch))
                {
                    return "недопустимый символ - " + char.ToString(ch);
                }

                // Rejects control characters (code below 32), tab and newline included, and
                // reports the numeric code because these do not print.
                if (ch < 32)
                {
                    return "недопустимый символ с кодом < 32 - " + (int)ch;
                }
            }

            return null;
        }
    }

    public class SizeValidator : CustomPropertyValidator
    {
        private readonly int MaxSize;
        private readonly int MinSize;

        public SizeValidator(int minSize, int maxSize)
        {
            MinSize = minSize;
            MaxSize = maxSize;
        }

        public override string Validate(object value)
        {
            if (value == null || value.ToString().Trim().Length == 0)
            {
                return null;
            }

            // An enum is measured by the digit count of its number, not its name: value 12 has
            // length 2. The (int) cast throws for enums with a non-int underlying type.
            if (value is System.Enum)
            {
                value = (int)value;
            }

            // Bounds are inclusive. The length is taken untrimmed, so surrounding spaces count.
            return !(value.ToString().Length >= MinSize && value.ToString().Length <= MaxSize) ?
                   "длина должна быть от " + MinSize + " до " + MaxSize + " символов, сейчас - " +
                   value.ToString().Length : null;
        }
    }
}
