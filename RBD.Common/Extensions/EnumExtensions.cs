using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using RBD.Common.Attributes;
using RBD.Common.Enums;

namespace RBD
{
    /// <summary>
    /// Описания и флаги перечислений, описания типов и свойств.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Текст [Description] члена перечисления, иначе его имя. Значение [Flags], не совпадающее
        /// ни с одним членом, описывается перечнем установленных флагов.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            if (value == null)
                return string.Empty;

            var field = GetField(value);
            if (field != null)
                return GetDescription(field, value.ToString());

            if (IsFlags(value.GetType()))
                return GetFlagsDescription(value);

            return value.ToString();
        }

        /// <summary>
        /// Описание значения, чей тип задан параметром (T : struct, IConvertible), как у перечислений.
        /// </summary>
        public static string GetDescription<T>(this T value) where T : struct, IConvertible
        {
            var enumValue = value as Enum;
            return enumValue != null ? enumValue.GetDescription() : value.ToString();
        }

        /// <summary>
        /// Текст [Description] типа, иначе его имя.
        /// </summary>
        public static string GetDescription(this Type type)
        {
            var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(type, typeof(DescriptionAttribute));
            return attribute != null ? attribute.Description : type.Name;
        }

        /// <summary>
        /// Текст [Description] свойства, иначе его имя.
        /// </summary>
        public static string GetPropertyInfoDescription(this PropertyInfo property)
        {
            return GetDescription(property, property.Name);
        }

        /// <summary>
        /// Краткое описание: первая буква описания члена, у члена без [Description] — его имя.
        /// </summary>
        public static string GetDescriptionShort(this Enum value)
        {
            var field = GetField(value);
            if (field == null || Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) == null)
                return value.ToString();

            var description = GetDescription(value);
            return string.IsNullOrEmpty(description) ? description : description.Substring(0, 1).ToUpper();
        }

        /// <summary>
        /// Описания всех установленных флагов значения через запятую.
        /// </summary>
        public static string GetFlagsDescription(this Enum value)
        {
            var number = Convert.ToInt64(value);
            var type = value.GetType();
            if (number == 0)
            {
                var zero = GetField((Enum)Enum.ToObject(type, 0));
                return zero != null ? GetDescription(zero, zero.Name) : string.Empty;
            }

            var parts = new List<string>();
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var flag = Convert.ToInt64(field.GetValue(null));
                if (flag != 0 && (number & flag) == flag && !parts.Contains(GetDescription(field, field.Name)))
                    parts.Add(GetDescription(field, field.Name));
            }
            return string.Join(", ", parts.ToArray());
        }

        /// <summary>
        /// Установлены ли в значении все биты флага.
        /// </summary>
        public static bool ContainsFlag(this Enum value, Enum flag)
        {
            var bits = Convert.ToInt64(flag);
            return (Convert.ToInt64(value) & bits) == bits;
        }

        /// <summary>
        /// Отлично ли значение от нуля (например, есть ли хотя бы одна блокировка).
        /// </summary>
        public static bool AsBool(this Enum value)
        {
            return value != null && Convert.ToInt64(value) != 0;
        }

        /// <summary>
        /// Помечен ли член перечисления атрибутом T.
        /// </summary>
        public static bool HasAttribute<T>(this Enum value) where T : Attribute
        {
            var field = GetField(value);
            return field != null && Attribute.IsDefined(field, typeof(T));
        }

        /// <summary>
        /// Значение [FieldValue] члена перечисления, иначе его имя.
        /// </summary>
        public static string GetFieldValue(this Enum value)
        {
            var field = GetField(value);
            var attribute = field == null ? null : (FieldValueAttribute)Attribute.GetCustomAttribute(field, typeof(FieldValueAttribute));
            return attribute != null ? attribute.Value : value.ToString();
        }

        /// <summary>
        /// Члены перечисления в порядке значений: число и описание (для списков выбора).
        /// </summary>
        public static List<EnumDescription> ToEnumList(this Type enumType)
        {
            var result = new List<EnumDescription>();
            foreach (var value in Enum.GetValues(enumType).Cast<Enum>().Distinct())
                result.Add(new EnumDescription(Convert.ToInt32(value), value.GetDescription()));
            return result;
        }

        private static FieldInfo GetField(Enum value)
        {
            var name = Enum.GetName(value.GetType(), value);
            return name == null ? null : value.GetType().GetField(name, BindingFlags.Public | BindingFlags.Static);
        }

        private static string GetDescription(MemberInfo member, string defaultText)
        {
            var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(member, typeof(DescriptionAttribute));
            return attribute != null ? attribute.Description : defaultText;
        }

        private static bool IsFlags(Type type)
        {
            return Attribute.IsDefined(type, typeof(FlagsAttribute));
        }
    }
}
