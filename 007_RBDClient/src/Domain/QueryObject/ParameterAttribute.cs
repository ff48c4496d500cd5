using System;

namespace RBD.Client.Domain.QueryObject
{
    /// <summary>
    /// Атрибут для свойства запроса, является параметром для Query
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ParameterAttribute : Attribute
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ParameterAttribute()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя параметра</param>
        public ParameterAttribute(String name)
        {
            // Overrides the parameter name that is otherwise taken from the property. With the
            // parameterless constructor, Name stays null.
            this.Name = name;
        }

        /// <summary>
        /// Имя параметра
        /// </summary>
        public String Name { get; private set; }
    }
}
