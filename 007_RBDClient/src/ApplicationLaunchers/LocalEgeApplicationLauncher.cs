using RBD.Client.Domain;

namespace RBD.Client.ApplicationLaunchers
{
    /// <summary>
    /// Локальная версия (Firebird, LOCALDB.FDB рядом с программой, настройки local.xml): окна входа
    /// нет, работает локальный пользователь. Дальше — как у сетевой версии: ключ пользователя,
    /// права, главное окно.
    /// </summary>
    public class LocalEgeApplicationLauncher : EgeApplicationLauncher
    {
        protected override bool Authorization()
        {
            Initializer.Init();
            // Without ActiveRecord there is nobody to authorize: CastleActiveRecord logs a failed
            // start and throws it on, so the launch ends in the application's exception handler.
            if (Initializer.IsInitialized)
            {
                UserPrincipal.LocalAuthorize();
            }
            return true;
        }
    }
}
