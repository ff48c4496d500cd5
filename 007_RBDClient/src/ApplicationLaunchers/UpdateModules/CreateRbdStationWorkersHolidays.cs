/*
 * Creates the station workers' holidays table at start-up when the database lacks it, running each
 * GO-separated batch of its creation script as a separate SQL query.
 */
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сетевая версия: создаёт таблицу rbd_StationWorkersHolidays, если её ещё нет (сценарий ResourceUpdatingScripts.create_rbd_StationWorkersHolidays).
    /// </summary>
    public class CreateRbdStationWorkersHolidays : IPreStartActions
    {
        public void Execute()
        {
            // The script's CREATE TABLE has no existence guard, so this check keeps later
            // start-ups from failing.
            if (SqlUtils.CheckExistTable("rbd_StationWorkersHolidays")) return;
            foreach (string query in SqlUtils.SplitSqlScript(ResourceUpdatingScripts.create_rbd_StationWorkersHolidays))
            {
                var simpleQuery = new SimpleQuery<int>(typeof(Version), QueryLanguage.Sql, query);
                simpleQuery.Execute();
            }
        }
    }
}
