using System;

namespace RBD.Common.Attributes
{
    /// <summary>
    /// Хранимое значение члена перечисления (например, имя настройки), не зависящее от имени члена.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class FieldValueAttribute : Attribute
    {
        public FieldValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
