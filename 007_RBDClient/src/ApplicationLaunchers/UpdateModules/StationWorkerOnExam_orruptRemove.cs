/*
 * Supplies the StationWorkerOnExamСorruptRemove script from ResourceUpdatingScripts as the Script
 * that the ExecuteScriptPreStartActions base class receives.
 */
namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    public class StationWorkerOnExamСorruptRemove : ExecuteScriptPreStartActions
    {
        protected override string Script
        {
            get { return ResourceUpdatingScripts.StationWorkerOnExamСorruptRemove; }
        }
    }
}
