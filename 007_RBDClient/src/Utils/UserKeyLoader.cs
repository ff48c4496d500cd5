using System;
using RBD.Client.Components;
using RBD.Client.Services;

namespace RBD.Client.Utils
{
    /// <summary>
    /// Загрузка ключа пользователя при запуске: без сохранённого подходящего ключа работа не
    /// начинается.
    /// </summary>
    public static partial class UserKeyLoader
    {
        /// <summary>
        /// true, если сохранённый ключ загружен
        /// </summary>
        public static bool LoadKey()
        {
            var userKeyService = WinsdorContainer.GetContainer.Resolve<IUserKeyService>();
            if (userKeyService.TryFillKey())
            {
                return true;
            }
            Logger.GetLogger().Info("Ключ пользователя не найден или не подходит");
            ImportKey();
            if (userKeyService.TryFillKey())
            {
                return true;
            }
            Logger.NotifyUser("Ключ пользователя не загружен. Импортируйте ключ, полученный в РЦОИ.");
            return false;
        }

        /// <summary>
        /// Импорт ключа (UserKeyLoader.2.cs): мастер импорта при пустом ключе строит шаги выбора
        /// ключа.
        /// </summary>
        static partial void ImportKey();
    }
}
