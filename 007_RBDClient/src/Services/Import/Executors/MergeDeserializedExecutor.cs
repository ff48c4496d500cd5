/*
 * Runs one wizard step whose only work is calling UpdateIdentities on the data source manager's
 * refreshers.
 */
using RBD.Client.Domain;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Executors.Base;

namespace RBD.Client.Services.Import.Executors
{
    public class MergeDeserializedExecutor : StepExecutorBase
    {
        public override void Execute()
        {
            DataSourceManager.Refreshers.UpdateIdentities();
        }

    }
}
