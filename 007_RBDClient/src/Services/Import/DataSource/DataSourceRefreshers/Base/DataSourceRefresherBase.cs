using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base
{
    /// <summary>
    /// Base of the per-entity refreshers: they work on the wizard's current data source, through
    /// the wizard's managers resolved on every access. A refresher that has nothing to do at one of
    /// the two stages keeps the empty default.
    /// </summary>
    public abstract class DataSourceRefresherBase : IDataSourceRefresher
    {
        /// <summary>
        /// The data package being imported; a refresher that rebuilds it sets it back here.
        /// </summary>
        protected ImportDataSource DataSource
        {
            get { return DataSourceManager.DataSource; }
            set { DataSourceManager.DataSource = value; }
        }

        protected static WizardDataSourceManager DataSourceManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); }
        }

        protected static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }

        protected static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }

        public virtual void PrepareToImport()
        {
        }

        public virtual void ProcessDeletedBlockedHidden()
        {
        }
    }
}
