using System;

namespace RBD.Client.Common.Extensions
{
    /// <summary>
    /// Метка свойства, по которому справочник упорядочен по умолчанию
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DictionaryDefaultOrder : Attribute
    {
    }
}
