using System;
using RBD.Common.Enums;

namespace RBD.Common.Plugin
{
    /// <summary>
    /// Сведения о подключении и пользователе, которые приложение передаёт модулю.
    /// </summary>
    public class PluginVersion
    {
        public ConnectionType ConnectionType { get; set; }

        public Guid Valnoren { get; set; }

        public Guid MOUO { get; set; }

        public Guid SCHOOL { get; set; }

        public int Region { get; set; }
    }
}
