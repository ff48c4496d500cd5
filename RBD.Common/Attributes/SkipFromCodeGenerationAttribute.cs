using System;

namespace RBD.Common.Attributes
{
    /// <summary>
    /// Помечает интерфейс представления, для которого код не генерируется.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Enum | AttributeTargets.Delegate, Inherited = false)]
    public class SkipFromCodeGenerationAttribute : Attribute
    {
    }
}
