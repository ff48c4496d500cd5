using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Executors;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Services.Import
{
    /// <summary>
    /// A package's collected data imported without the wizard's screens (the restore of an import backup): the data
    /// goes through the executors the import wizard runs on a package read at its first step (link, merge, format
    /// check) and then its import into the database, with every object kept, as a first import (sender None) takes it.
    /// Only that import is asked of this class; the other members have no caller.
    /// </summary>
    public class ImporterDataDictionarees : IImporterDataDictionarees
    {
        public event EventHandler<CustomEventArgs<string>> KeyCodeFailed;
        public event EventHandler<CustomEventArgs<string>> KeyCodeSuccess;
        public event EventHandler<CustomEventArgs<string>> Message;

        public void Import(ExportDataObjectEntity entity, bool IsInnnerImport, ImportObjectType ImportType, Control currentView)
        {
            WizardManagers.Initialize();
            StepExecutorBase.WizardSettings.Sender = ImportSenderType.None;
            var read = new DeserializedData(new ImportSourceFile(Guid.NewGuid(), "Резервная копия"), new SenderInfo());
            read.FillSborData(entity);
            StepExecutorBase.DataSourceManager.DeserializedSources.Add(read);
            foreach (var executor in new IStepExecutor[] { new ObjectsLinkerExecutor(), new MergeDeserializedExecutor(), new CheckFormatExecutor(), new ImportToDbExecutor() })
                executor.Execute();
        }

        public void Import(ExportDataDictionaryEntity entity)
        {
            throw new NotSupportedException();
        }

        public void CreateEmpryValnoren()
        {
            throw new NotSupportedException();
        }

        public void SaveCurrentData(string importFile)
        {
            throw new NotSupportedException();
        }

        public bool ClearDateUseInSeat(ExportDataObjectEntity entity, out ExportDataObjectEntity exceptEntity, ImportObjectType importType, ImportPlanningType importPlanningType)
        {
            throw new NotSupportedException();
        }

        public PlanningExportDataObjectEntity ClearPlanningObjects(ExportDataObjectEntity ENTITYDictionary, PlanningExportDataObjectEntity ENTITYPlanning, ImportPlanningMethod importPlanningMethod, ImportObjectType importType, ImportPlanningType importPlanningType)
        {
            throw new NotSupportedException();
        }

        public ExportDataObjectEntity ClearDictionaryObjects(ExportDataObjectEntity ENTITYDictionary, PlanningExportDataObjectEntity ENTITYPlanning, Control currentView, ImportObjectType importType)
        {
            throw new NotSupportedException();
        }
    }
}
