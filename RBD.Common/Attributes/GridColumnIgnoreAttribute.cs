using System;

namespace RBD.Common.Attributes
{
    /// <summary>
    /// Поле или свойство с описанием, для которого столбец таблицы не строится.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class GridColumnIgnoreAttribute : Attribute
    {
    }
}
