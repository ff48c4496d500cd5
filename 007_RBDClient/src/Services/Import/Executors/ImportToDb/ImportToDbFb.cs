/*
 * File-based save step: writes sbor data and then, when planning import is enabled or the source
 * already has planning, writes planning data.
 */
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Actions;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.Executors.ImportToDb
{
    class ImportToDbFb : ImportToDbAbstract
    {
        protected override void SaveDataToDb()
        {
            new SaveSborToDbFbAction(DataSourceManager.DataSource).ExecuteAll();

            if (WizardSettings.AllowImportPlanning || DataSourceManager.DataSource.HasPlanning)
            {
                new SavePlanningToDbFbAction(DataSourceManager.DataSource).ExecuteAll();
            }
        }
    }
}
