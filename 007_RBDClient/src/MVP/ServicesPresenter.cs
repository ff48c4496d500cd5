/*
 * Every property is a static getter that asks the Windsor container for one service type through
 * Resolve, so a presenter reaches any client service without holding a reference. Nothing is
 * cached here, and the registration's lifestyle decides whether two reads return the same object.
 * The first read of any property triggers WinsdorContainer.Registry, which runs the installers
 * once under a lock.
 */
using Castle.ActiveRecord.Framework;
using RBD.Client.Interfaces;
using RBD.Client.Services;
using RBD.Client.Services.TechnicalPortal;
using RBD.Common.Interfaces;
using RBD.Resources.Wrapper;
using TORNETOR.Client.Components;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.MVP
{
    /// <summary>
    /// Службы клиента для презентеров: каждое свойство берёт реализацию из контейнера при каждом
    /// обращении. Презентеры могут и наследовать этот класс.
    /// </summary>
    public class ServicesPresenter
    {
        private static T Resolve<T>()
        {
            // GetContainer fills the container on first use. Castle throws
            // ComponentNotFoundException when T has no registration, so a missing registration
            // surfaces at the property read rather than at startup.
            return WinsdorContainer.GetContainer.Resolve<T>();
        }

        public static IKeyCode Key
        {
            get { return Resolve<IKeyCode>(); }
        }

        public static IConfigService ConfigService
        {
            get { return Resolve<IConfigService>(); }
        }

        public static IFolderService FolderService
        {
            get { return Resolve<IFolderService>(); }
        }

        public static IDateTimeService DateTimeService
        {
            get { return Resolve<IDateTimeService>(); }
        }

        public static ISerializer SerializerService
        {
            get { return Resolve<ISerializer>(); }
        }

        public static ICompressFiles Compress
        {
            get { return Resolve<ICompressFiles>(); }
        }

        public static NHSessionFactory SessionFactory
        {
            // NHSessionFactory is resolved by its concrete class, so it must be registered under
            // that type and not only under an interface.
            get { return Resolve<NHSessionFactory>(); }
        }

        public static IThreadScopeInfo CurrentSessionScope
        {
            // Resolves ActiveRecord's IThreadScopeInfo, from which callers read the session scope
            // active on the current thread.
            get { return Resolve<IThreadScopeInfo>(); }
        }

        public static IMessages MessagesService
        {
            get { return Resolve<IMessages>(); }
        }

        public static IMainTreeBuilder MainTreeBuilder
        {
            get { return Resolve<IMainTreeBuilder>(); }
        }

        public static IProgressBarService ProgressBar
        {
            get { return Resolve<IProgressBarService>(); }
        }

        public static RBD.Client.Services.Reporting.ReportingService ReportingSerivce
        {
            // The registered IReportingService is downcast to the concrete ReportingService so
            // callers can reach members outside the interface. If another implementation is
            // registered, the cast throws InvalidCastException.
            get { return (RBD.Client.Services.Reporting.ReportingService)Resolve<IReportingService>(); }
        }

        public static IUIService UIService
        {
            get { return Resolve<IUIService>(); }
        }

        public static IImporterData ImporterData
        {
            get { return Resolve<IImporterData>(); }
        }

        public static RBD.Client.Services.Shedulers.ISheduler Sheduler
        {
            get { return Resolve<RBD.Client.Services.Shedulers.ISheduler>(); }
        }

        public static ITechPortalService TechPortalService
        {
            get { return Resolve<ITechPortalService>(); }
        }

        public static IAutoUpdateService AutoUpdateService
        {
            get { return Resolve<IAutoUpdateService>(); }
        }

        /// <summary>
        /// Блокировки объектов (даты, участники, ППЭ, аудитории, работники)
        /// </summary>
        public static ILocker Locker
        {
            get { return Resolve<ILocker>(); }
        }

        /// <summary>
        /// Ресурсы приложения (названия, значок)
        /// </summary>
        public static IWrapper Resource
        {
            get { return Resolve<IWrapper>(); }
        }

        /// <summary>
        /// Вошедший пользователь и его права
        /// </summary>
        public static IUserPrincipal UserPrincipal
        {
            get { return Resolve<IUserPrincipal>(); }
        }
    }
}
