using System.Reflection;

namespace RBD.Client.Domain.Logging
{
    /// <summary>
    /// Фабрика методов сравнения
    /// </summary>
    /// <typeparam name="T">Тип сущности лога</typeparam>
    public static class DiffMethodFactory<T> where T : BaseLogEntity
    {
        /// <summary>
        /// Получить метод сравнения
        /// </summary>
        /// <param name="propertyInfo">Свойство</param>
        /// <returns>Метод сравнения</returns>
        public static ILogDiffMethod<T> Get(PropertyInfo propertyInfo)
        {
            // Flags are checked first because a flags enum also has Enum as its base type and
            // would otherwise fall into the enum branch.
            if (propertyInfo.PropertyType.IsFlags())
                return new LogDiffMethodFlags<T>(propertyInfo);

            // A nullable enum has a base type of ValueType, not Enum, so it goes to the common
            // method.
            if (propertyInfo.PropertyType.BaseType == typeof(System.Enum))
                return new LogDiffMethodEnum<T>(propertyInfo);

            return new LogDiffMethodCommon<T>(propertyInfo);
        }
    }
}
