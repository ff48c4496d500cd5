/*
 * Save step for SQL connections: the operation step is 100 for MSSQL and 500 otherwise. It flushes
 * the session, writes sbor data, and writes planning data when enabled or present.
 */
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Actions;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.ImportToDb
{
    class ImportToDbSql : ImportToDbAbstract
    {
        protected override int Step
        {
            get { return ConfigService.ConnectionType == ConnectionType.Mssql ? 100 : 500; }
        }

        protected override void SaveDataToDb()
        {
            // Pending session changes are written before the SQL save actions run.
            DataSourceManager.Session.Flush();
            new SaveSborToDbSqlAction(DataSourceManager.DataSource).ExecuteAll();
            if (WizardSettings.AllowImportPlanning || DataSourceManager.DataSource.HasPlanning)
            {
                new SavePlanningToDbSqlAction(DataSourceManager.DataSource).ExecuteAll();
            }
        }
    }
}
