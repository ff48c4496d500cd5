/*
 * Registers the data-layer services in the Windsor container, each as a singleton. Every resolve
 * of IFolderService, ISerializer and the other registrations returns the same instance for the
 * container's lifetime.
 */
using Castle.ActiveRecord.Framework;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using RBD.Client.BL;
using RBD.Client.Interfaces;
using TORNETOR.Client.Components;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Components
{
    /// <summary>
    /// Службы слоя данных в контейнере (WinsdorContainer.Registry ставит все установщики сборки).
    /// Все — одиночки: ключ, кэш справочников, фабрика сессий, стек скоупов.
    /// </summary>
    public class DataLayerInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // CacheDictionary and NHSessionFactory are registered as their own classes, so callers
            // resolve them by class rather than by an interface.
            container.Register(
                Component.For<IKeyCode>().ImplementedBy<KeyCode>().LifestyleSingleton(),
                Component.For<CacheDictionary>().LifestyleSingleton(),
                Component.For<NHSessionFactory>().LifestyleSingleton(),
                Component.For<IThreadScopeInfo>().ImplementedBy<ThreadScopeInfo>().LifestyleSingleton(),
                Component.For<IFolderService>().ImplementedBy<ClientFolderService>().LifestyleSingleton(),
                Component.For<ISerializer>().ImplementedBy<ClientSerializer>().LifestyleSingleton(),
                Component.For<ICompressFiles>().ImplementedBy<ZipCompressFiles>().LifestyleSingleton());
        }
    }
}
