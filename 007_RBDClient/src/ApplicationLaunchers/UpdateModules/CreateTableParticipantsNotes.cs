/*
 * Creates the participant notes table at start-up when it is missing; the existence check makes
 * repeat runs do nothing, since the plain CREATE TABLE would fail on an existing table.
 */
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сетевая версия: создаёт таблицу rbd_ParticipantsNotes, если её ещё нет (сценарий ResourceUpdatingScripts.create_rbd_ParticipantsNotes).
    /// </summary>
    public class CreateTableParticipantsNotes : IPreStartActions
    {
        public void Execute()
        {
            // This name must match the one in the script's CREATE TABLE.
            if (SqlUtils.CheckExistTable("rbd_ParticipantsNotes")) return;
            foreach (string query in SqlUtils.SplitSqlScript(ResourceUpdatingScripts.create_rbd_ParticipantsNotes))
            {
                var simpleQuery = new SimpleQuery<int>(typeof(Version), QueryLanguage.Sql, query);
                simpleQuery.Execute();
            }
        }
    }
}
