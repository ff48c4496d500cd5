using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Interfaces;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Executors;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Linkers;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Services.Import
{
    /// <summary>
    /// A package's collected data imported without the wizard's screens (the restore of an import backup): the data
    /// goes through the executors the import wizard runs on a package read at its first step (link, merge, format
    /// check) and then its import into the database, with every object kept, as a first import (sender None) takes it.
    /// An inner import (IsInnnerImport, the restore) brings back what this database stored: the package's format check
    /// is not run, and an object the linking still leaves out (e.g. a station whose area is gone) throws before the
    /// import, so the restore rolls its deletes back and the old data stays.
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
            foreach (var executor in new IStepExecutor[] { new ObjectsLinkerExecutor(), new MergeDeserializedExecutor() })
                executor.Execute();
            if (!IsInnnerImport)
                new CheckFormatExecutor().Execute();
            else
            {
                var leftOut = typeof(ImportDataSource).GetProperties().Where(c => c.HasAttribute<ImportDataAttribute>())
                    .SelectMany(c => ((IList)c.GetValue(StepExecutorBase.DataSourceManager.DataSource, null)).OfType<IImportEntity>())
                    .FirstOrDefault(c => c.ImportSource == read.Source && !c.ReadyToImport);
                if (leftOut != null)
                    throw new InvalidOperationException(string.Format("Резервная копия не восстанавливается целиком: {0} «{1}» - {2}", leftOut.Name, leftOut.IItem,
                                                                      string.Join("; ", leftOut.Errors.Select(c => c.Message).ToArray())));
            }
            new ImportToDbExecutor().Execute();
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
