using System;
using System.Windows.Forms;

namespace RBD.Common.Plugin
{
    /// <summary>
    /// Окно модуля и доступ модуля к запросам приложения.
    /// </summary>
    public interface IPluginInstance
    {
        Func<ExecuteQueryArg, object> ExecuteQuery { get; set; }

        void Show(IWin32Window owner);
    }
}
