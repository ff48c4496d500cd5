using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using RBD.Client.Interfaces;
using RBD.Client.Services;
using RBD.Client.Services.Lockers.StationWorkers;
using RBD.Common.Interfaces;
using RBD.Resources.Wrapper;

namespace RBD.Client.ApplicationLaunchers
{
    /// <summary>
    /// Службы клиента, которые берут из контейнера запуск, презентеры и формы (WinsdorContainer.Registry
    /// ставит все установщики сборки; слой данных — DataLayerInstaller). Все — одиночки.
    /// Вторая часть класса (ClientServicesInstaller.OtherServices.cs) ставит остальные службы.
    /// </summary>
    public partial class ClientServicesInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(
                Component.For<IConfigService>().ImplementedBy<ConfigService>().LifestyleSingleton(),
                Component.For<IDateTimeService>().ImplementedBy<DateTimeService>().LifestyleSingleton(),
                Component.For<IProgressBarService>().ImplementedBy<ProgressBarService>().LifestyleSingleton(),
                Component.For<GlobaEventsServiceManager>().LifestyleSingleton(),
                Component.For<IUserKeyService>().ImplementedBy<UserKeyService>().LifestyleSingleton(),
                Component.For<LockerWorkerHolidays>().LifestyleSingleton(),
                // Названия, значок и проверка лицензии ГИА приложения (ресурсы GiaAppResource).
                Component.For<IWrapper>().ImplementedBy<TELBETEC.Resources.Wrapper.GiaAppWrapper>().LifestyleSingleton());
            RegisterOtherServices(container);
        }

        partial void RegisterOtherServices(IWindsorContainer container);
    }
}
