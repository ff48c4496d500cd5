/*
 * Base for import wizard steps: a subclass implements Execute and reaches shared services through
 * properties. Each property resolves its service from a container on every read. The wizard
 * managers come from WizardManagers.GetManager and the rest from WinsdorContainer.GetContainer.
 * Nothing is cached, so each read returns what the container gives at that moment.
 */
using Castle.ActiveRecord.Framework;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Interfaces;

namespace RBD.Client.Services.Import.Executors.Base
{
    public abstract class StepExecutorBase : IStepExecutor
    {
        /// <summary>
        /// Takes no arguments, so a step reads its input through the properties below.
        /// </summary>
        public abstract void Execute();

        public static WizardDataSourceManager DataSourceManager { get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); } }
        public static WizardMessageManager MessageManager { get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); } }
        public static WizardSettingsManager WizardSettings { get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); } }
        /// <summary>
        /// Static properties can be read without an instance; Key, ValidatorChecker and Locker
        /// still need one, though they also go to the container.
        /// </summary>
        protected static IThreadScopeInfo CurrentSessionScope { get { return WinsdorContainer.GetContainer.Resolve<IThreadScopeInfo>(); } }
        protected IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }
        public IValidatorChecker ValidatorChecker { get { return WinsdorContainer.GetContainer.Resolve<IValidatorChecker>(); } }
        protected static IMainTreeBuilder MainTreeBuilder { get { return WinsdorContainer.GetContainer.Resolve<IMainTreeBuilder>(); } }
        protected static IMessages MessagesService { get { return WinsdorContainer.GetContainer.Resolve<IMessages>(); } }
        protected ILocker Locker { get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); } }
    }
}
