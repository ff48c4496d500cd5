using System;
using RBD.Common.Plugin;

namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Подключаемый модуль (сборка RBD*.dll рядом с приложением).
    /// </summary>
    public interface IPluginSetting
    {
        bool Enable { get; }

        PluginMenuSetting Menu { get; }

        PluginVersion PluginVersion { get; }

        IPluginInstance Instance { get; }

        event Action<string> OnWriteLogError;
    }
}
