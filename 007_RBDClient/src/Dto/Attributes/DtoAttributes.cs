using System;

namespace RBD.Client.Dto.Attributes
{
    /// <summary>
    /// Класс обмена (DTO), соответствующий сущности
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DtoClassAttribute : Attribute
    {
        public DtoClassAttribute(Type dtoType)
        {
            DtoType = dtoType;
        }

        public Type DtoType { get; private set; }
    }

    /// <summary>
    /// Свойство сущности, переносимое в DTO; для связи — имя свойства DTO, тип связанной сущности
    /// и её свойство, значение которого переносится.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DtoPropertyAttribute : Attribute
    {
        public DtoPropertyAttribute()
        {
        }

        public DtoPropertyAttribute(string dtoPropertyName, Type relatedType, string relatedPropertyName)
        {
            DtoPropertyName = dtoPropertyName;
            RelatedType = relatedType;
            RelatedPropertyName = relatedPropertyName;
        }

        public string DtoPropertyName { get; private set; }

        public Type RelatedType { get; private set; }

        public string RelatedPropertyName { get; private set; }
    }
}
