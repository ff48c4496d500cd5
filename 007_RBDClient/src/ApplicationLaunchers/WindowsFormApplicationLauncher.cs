using System;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.UserSkins;
using TORNETOR.Client.Components;
using RBD.Client.Components;
using CultureInfo = System.Globalization.CultureInfo;

namespace RBD.Client.ApplicationLaunchers
{
    public abstract class WindowsFormApplicationLauncher : ApplicationLauncher
    {
        public override void Launch()
        {
#if DEBUG           
            SkinManager.DisableFormSkinsIfAnotherSkinEngineIsRegistered();
#endif
            SkinManager.Default.RegisterAssembly(typeof(RbdSkins).Assembly);
            OfficeSkins.Register();
            Logger.GetLogger().Info("Application Start point");
            Logger.GetLogger().InfoFormat("OSVersion {0}", Environment.OSVersion.VersionString);
            Logger.GetLogger().InfoFormat("ServicePack {0}", Environment.OSVersion.ServicePack);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
            Logger.GetLogger().Info("Application set culture info");
            Application.ThreadException += ApplicationExceptionHandler.Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += ApplicationExceptionHandler.CurrentDomain_UnhandledException;
            Logger.GetLogger().Info("Application run");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
