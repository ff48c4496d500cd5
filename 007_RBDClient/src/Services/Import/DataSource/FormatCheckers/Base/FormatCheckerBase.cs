/*
 * Gives each format checker an abstract Check step and display Name, plus static access to wizard
 * managers and container services. Every getter calls Resolve on each read, so nothing is stored
 * in the checker itself. Subclasses read the imported data through DataSourceManager and the
 * import mode through WizardSettings.
 */
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.Base
{
    /// <summary>
    /// Базовая форматнопроверочная логика
    /// </summary>
    public abstract class FormatCheckerBase : IFormatChecker
    {
        #region Implementations of IFormatChecker

        /// <summary>
        /// Marks problems directly on the loaded data-source entities; it returns nothing.
        /// </summary>
        public abstract void Check();

        /// <summary>
        /// Caption for the checker, which subclasses build from the current data-source count.
        /// </summary>
        public abstract string Name { get; }

        #endregion

        #region Common Properties

        /// <summary>
        /// Resolved from the container on each access, like the other service properties below.
        /// </summary>
        protected static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Wizard-level managers come from WizardManagers, whereas plain services come from the
        /// container.
        /// </summary>
        public static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }

        public static WizardDataSourceManager DataSourceManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); }
        }


        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        protected static IDateTimeService DateTimeService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
        }

        protected static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        #endregion

        #region Filters

        /// <summary>
        /// Отбирает активную сущность
        /// </summary>
        protected bool ActiveImportEntityFilter(IImportEntity importEntity)
        {
            // True only for a visible, not permanently deleted entity whose source type is not
            // Personal. For example, a visible entity from a Personal source is excluded.
            return !importEntity.IsHidden && !importEntity.IsDeletedPermanently &&
                   importEntity.ImportSource.SourceType != SourceType.Personal;
        }

        #endregion

    }
}
