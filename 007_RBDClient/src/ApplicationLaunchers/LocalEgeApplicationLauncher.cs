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
            ActiveRecordInitializer.Init();
            // Without ActiveRecord there is nobody to authorize; Launch sees IsInitialized false
            // and ends without opening the main window.
            if (ActiveRecordInitializer.IsInitialized)
            {
                UserPrincipal.LocalAuthorize();
            }
            return true;
        }
    }
}
