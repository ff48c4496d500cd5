using System;

namespace RBD
{
    /// <summary>
    /// Помечает класс как неучитываемый при сохранении настроек.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class IgnoreSaveSettings : Attribute
    {
    }
}
