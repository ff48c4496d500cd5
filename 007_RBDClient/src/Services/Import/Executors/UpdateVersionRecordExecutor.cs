/*
 * Import step whose only action is Version.UpdateRegion; it takes no input and returns nothing.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Executors.Base;

namespace RBD.Client.Services.Import.Executors
{
    public class UpdateVersionRecordExecutor : StepExecutorBase
    {
        public override void Execute()
        {
            Version.UpdateRegion();
        }
    }
}
