using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace RBD
{
    /// <summary>
    /// Имя и описание свойства по лямбде (x =&gt; x.Property).
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Перечисление с атрибутом [Flags].
        /// </summary>
        public static bool IsFlags(this Type type)
        {
            return type.IsEnum && type.IsDefined(typeof(FlagsAttribute), false);
        }

        public static string PropertyName<T>(Expression<Func<T, object>> property)
        {
            return GetMember(property).Name;
        }

        /// <summary>
        /// Текст [Description] свойства, иначе его имя.
        /// </summary>
        public static string Description<T>(Expression<Func<T, object>> property)
        {
            var member = GetMember(property);
            var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(member, typeof(DescriptionAttribute));
            return attribute != null ? attribute.Description : member.Name;
        }

        private static MemberInfo GetMember<T>(Expression<Func<T, object>> property)
        {
            var body = property.Body;
            // Значимые типы приходят в обёртке Convert(x.Property).
            if (body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
                body = unary.Operand;
            if (body is MemberExpression member)
                return member.Member;
            throw new ArgumentException("Ожидается обращение к свойству: " + property, "property");
        }
    }
}
