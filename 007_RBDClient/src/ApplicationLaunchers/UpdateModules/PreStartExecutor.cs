using System.Collections.Generic;
using RBD.Client.Components;

namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Выполняет действия перед запуском главного окна по порядку перечисления. Ошибка действия
    /// не перехватывается: её показывает запускающий (EgeApplicationLauncher.LaunchApplication),
    /// и главное окно не открывается.
    /// </summary>
    public static class PreStartExecutor
    {
        public static void ExecuteActions(IEnumerable<IPreStartActions> actions)
        {
            foreach (var action in actions)
            {
                Logger.GetLogger().InfoFormat("Pre-start action {0}", action.GetType().Name);
                action.Execute();
            }
        }
    }
}
