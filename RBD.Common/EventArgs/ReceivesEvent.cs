using System;

namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Помечает получателя события: тип аргументов события (Type) и имя метода-обработчика (Handler).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class ReceivesEvent : Attribute
    {
        public Type Type { get; set; }

        public string Handler { get; set; }
    }
}
