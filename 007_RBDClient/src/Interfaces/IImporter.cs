/*
 * Declares two import contracts: one for dictionary exports (ExportDataDictionaryEntity and
 * ExportDataObjectEntity) and one for planning exports (PlanningExportDataObjectEntity). Both
 * publish progress text through a Message event that carries a string. The dictionary contract
 * also raises KeyCodeFailed and KeyCodeSuccess with the same string payload. Its clearing methods
 * receive the dictionary and planning entities together, so each call sees both sides of an
 * import.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;

namespace RBD.Client.Interfaces
{
    public interface IImporterDataDictionarees
    {
        void Import(ExportDataDictionaryEntity entity);
        /// <summary>
        /// The view is passed as a plain WinForms Control together with an ImportObjectType and an
        /// inner-import flag; the planning Import takes the same kind of flag and view.
        /// </summary>
        void Import(ExportDataObjectEntity entity, bool IsInnnerImport, ImportObjectType ImportType, Control currentView);
        void CreateEmpryValnoren();
        void SaveCurrentData(string importFile);
        /// <summary>
        /// Besides its bool result, this method hands back a second ExportDataObjectEntity through
        /// exceptEntity, which every implementation must assign before returning, as C# requires
        /// for out parameters.
        /// </summary>
        bool ClearDateUseInSeat(ExportDataObjectEntity entity, out ExportDataObjectEntity exceptEntity, ImportObjectType importType, ImportPlanningType importPlanningType);
        event System.EventHandler<CustomEventArgs<string>> KeyCodeFailed;
        event System.EventHandler<CustomEventArgs<string>> KeyCodeSuccess;
        event System.EventHandler<CustomEventArgs<string>> Message;
        PlanningExportDataObjectEntity ClearPlanningObjects(ExportDataObjectEntity ENTITYDictionary, PlanningExportDataObjectEntity ENTITYPlanning, ImportPlanningMethod importPlanningMethod, ImportObjectType importType, ImportPlanningType importPlanningType);
        RBD.Client.Common.Entity.ExportDataObjectEntity ClearDictionaryObjects(RBD.Client.Common.Entity.ExportDataObjectEntity ENTITYDictionary, RBD.Client.Common.Entity.PlanningExportDataObjectEntity ENTITYPlanning, System.Windows.Forms.Control currentView, RBD.Common.Enums.ImportObjectType importType);
    }

    public interface IImporterDataPlanning
    {
        void Import(Control currentView, PlanningExportDataObjectEntity entity, bool isInnnerImport, HashSet<int> planningExamId, ImportPlanningType importPlanningType, ImportPlanningMethod importPlanningMethod);
        event System.EventHandler<CustomEventArgs<string>> Message;
        /// <summary>
        /// Takes the same HashSet&lt;int&gt; of exam ids that the planning Import receives, and
        /// returns a PlanningExportDataObjectEntity.
        /// </summary>
        PlanningExportDataObjectEntity RemoveUnUsedItems(PlanningExportDataObjectEntity collect, HashSet<int> planningExamId);
    }
}
