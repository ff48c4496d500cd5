/*
 * Base of the launcher hierarchy: GetLauncher inspects the command line and the configuration to
 * choose which concrete launcher to build, and the caller then runs Launch on that instance. The
 * protected static properties give subclasses their services, and each read resolves the service
 * again from the container.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.UserSkins;
using TORNETOR.Client.Components;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Forms.MVP;
using RBD.Client.Interfaces;
using RBD.Common.Interfaces;
using RBD.Client.Services;
using TORNETOR.Client.Dto;
using Castle.ActiveRecord;
using RBD.Client.ApplicationLaunchers.UpdateModules;

namespace RBD.Client.ApplicationLaunchers
{
    public abstract class ApplicationLauncher
    {
        /// <summary>
        /// Checks run in order and the first match wins: a restore command line, then a non-network
        /// configuration, then the Abbyy authorization setting, otherwise the plain SQL launcher.
        /// </summary>
        public static ApplicationLauncher GetLauncher()
        {
                if(RestoreLocalDatabase())
                {
                    return new RestoreLocalDatabaseLauncher();
                }
                else if (!Configurator.IsNetVersion())
            {
                return new LocalEgeApplicationLauncher();
            }
                else if (ConfigService.AbbyyAuthorization)
            {
                return new EgeApplicationLauncherWithAbbyyAuthorization();
            }
            return new SqlEgeApplicationLauncher();
        }

        protected static NHSessionFactory SessionFactory
        {
            get { return WinsdorContainer.GetContainer.Resolve<NHSessionFactory>(); }
        }

        protected static IUserPrincipal UserPrincipal
        {
            get { return WinsdorContainer.GetContainer.Resolve<IUserPrincipal>(); }
        }

        protected static IFolderService FolderService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IFolderService>(); }
        }

        protected static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        protected static IUserKeyService UserKeyService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IUserKeyService>(); }
        }

        protected static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        /// <summary>
        /// Element 0 of GetCommandLineArgs is the program itself, so a call such as "app.exe
        /// -restore a b c" gives five elements and selects restore; with fewer than five elements
        /// the flag is ignored.
        /// </summary>
        private static bool RestoreLocalDatabase()
        {
            var commandLineArgs = Environment.GetCommandLineArgs();
            return commandLineArgs.Length >= 5
                && commandLineArgs[1] == "-restore";
            
        }

        /// <summary>
        /// Called on the instance returned by GetLauncher to carry out the whole startup.
        /// </summary>
        public abstract void Launch();
    }
}
