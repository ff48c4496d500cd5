using System.Linq;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.Linkers;

namespace RBD.Client.Services.Import.Executors
{
    /// <summary>
    /// First executor of the source step: merges the packages the user kept (not excluded, read
    /// without errors) into the wizard's data source, then links the objects to the dictionaries
    /// and to the database (the linkers, with the corrections that follow them).
    /// </summary>
    public class ObjectsLinkerExecutor : StepExecutorBase
    {
        public override void Execute()
        {
            DataSourceManager.MergeDeserialized(DataSourceManager.DeserializedSources.Where(c => !c.IsExcluded && c.IsValid).ToList());

            MessageManager.SendInfoMessage("Подождите пожалуйста, идет сопоставление объектов с базой данных...");
            if (WizardSettings.AllowImportDictionaries)
                DataSourceManager.DataSource.LinkDictionaries();
            DataSourceManager.DataSource.LinkData();
            MessageManager.SendInfoMessage("Сопоставление объектов с базой данных завершено.");
        }
    }
}
