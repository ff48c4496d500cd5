/*
 * Base for start-up actions that run a fixed SQL script: a subclass supplies Script, and Execute
 * splits it on GO and runs the batches in order as SQL updates within one new transaction.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain;

namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Действие при запуске: выполнить сценарий Script (пакеты через GO) в одной транзакции.
    /// </summary>
    public abstract class ExecuteScriptPreStartActions : IPreStartActions
    {
        protected abstract string Script { get; }

        public void Execute()
        {
            using (var transaction = new TransactionScope(TransactionMode.New))
            {
                foreach (var batch in SqlUtils.SplitSqlScript(Script))
                {
                    var sql = batch;
                    ActiveRecordMediator.Execute(typeof(ActiveRecordBase),
                        (session, instance) => session.CreateSQLQuery(sql).ExecuteUpdate(), null);
                }
                // Reached only when every batch ran without throwing.
                transaction.VoteCommit();
            }
        }
    }
}
