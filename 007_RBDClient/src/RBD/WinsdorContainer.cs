using System;
using Castle.Windsor;
using Castle.Windsor.Installer;

namespace RBD
{
    /// <summary>
    /// Контейнер служб клиента. Registry ставит в контейнер всё, что регистрируют установщики
    /// (IWindsorInstaller) сборки клиента; службы по умолчанию — одиночки.
    /// </summary>
    public static class WinsdorContainer
    {
        private static readonly object SyncRoot = new object();
        private static IWindsorContainer _container;

        /// <summary>
        /// Контейнер; при первом обращении заполняется через Registry.
        /// </summary>
        public static IWindsorContainer GetContainer
        {
            get
            {
                if (!Initialized)
                {
                    Registry();
                }
                return _container;
            }
        }

        /// <summary>
        /// Контейнер уже заполнен
        /// </summary>
        public static bool Initialized
        {
            get { return _container != null; }
        }

        /// <summary>
        /// Заполнить контейнер (повторный вызов ничего не меняет).
        /// </summary>
        public static void Registry()
        {
            lock (SyncRoot)
            {
                if (_container != null)
                {
                    return;
                }
                var container = new WindsorContainer();
                container.Install(FromAssembly.Containing(typeof(WinsdorContainer)));
                _container = container;
            }
        }
    }
}
