/*
 * Runs a script made of '^'-separated SQL batches one at a time over a single connection,
 * advancing the wizard progress bar after each batch.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;


namespace RBD.Client.Services.Import.Bulk.SQL
{
    public class SqlQueryExecutor
    {
        public static void ExecuteQuery(string query, string connectionString)
        {
            // Empty pieces are dropped but whitespace-only ones are kept. For "A^^B" two commands
            // run and the bar gets 3 steps, the extra step being taken before connecting.
            string[] queries = query.Split('^');
            List<string> executableQueries = queries.Where(c => !string.IsNullOrEmpty(c)).ToList();
            MessageManager.SetUpProgress(executableQueries.Count + 1);
            MessageManager.DoProgressStep();
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // A failing batch stops the rest, and the using block still closes the connection.
                executableQueries.ForEach(q => { ExecuteCommand(connection, q); MessageManager.DoProgressStep();});
            }
        }      

        static void ExecuteCommand(SqlConnection connection, string query)
        {
            using (var sqlCommand = new SqlCommand(query, connection))
            {
                // A timeout of zero means no command timeout, so long-running batches are not cut
                // off.
                sqlCommand.CommandTimeout = 0;
                sqlCommand.ExecuteNonQuery();
            }
        }

        static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }
    }
}
