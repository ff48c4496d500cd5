/*
 * Creates the participant documents table at start-up when the database lacks it, running each
 * GO-separated batch of its script as a separate query, outside any transaction.
 */
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;

namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сетевая версия: создаёт таблицу rbd_ParticipantDocuments, если её ещё нет (сценарий ResourceUpdatingScripts.create_rbd_ParticipantDocuments).
    /// </summary>
    public class CreateTableParticipantDocuments : IPreStartActions
    {
        public void Execute()
        {
            if (SqlUtils.CheckExistTable("rbd_ParticipantDocuments")) return;
            foreach (string query in SqlUtils.SplitSqlScript(ResourceUpdatingScripts.create_rbd_ParticipantDocuments))
            {
                // The mapped type only picks the ActiveRecord session the raw SQL runs in; the
                // query's result is ignored.
                var simpleQuery = new SimpleQuery<int>(typeof(Version), QueryLanguage.Sql, query);
                simpleQuery.Execute();
            }
        }
    }
}
