/*
 * Builds one preview-grid row that summarizes a planning group, and handles the dialog for picking
 * exam dates. InsertPlanning takes its excluded and broken totals first. It then cuts each
 * planning list down to items ready to process and fills most columns as "filtered (planning)"
 * count pairs. The dialog handler opens an exam-selection presenter over the shared DataSource and
 * refreshes planning only when the user confirms a real change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        /// <summary>
        /// The planning argument is changed in place: each of its seven lists is replaced by a copy
        /// holding only ReadyToProcess items, so the caller sees the cut-down source afterwards.
        /// </summary>
        private static void InsertPlanning(ref List<ImportEntityGridItem> result, PlanningSource filtered, PlanningSource planning, Guid grouppedId, bool disabled, string code, string name)
        {
            MessageManager.DoProgressStep();
            // These two totals are taken before the lists are cut down, so they still count items
            // that the filtering below removes.
            var excluded = planning.GetCount(c => c.IsAnyExcluded);
            var broken = planning.GetCount(c => c.IsAnyBroken);
            planning.PVEPS = planning.PVEPS.Where(c => c.ReadyToProcess).ToList();
            planning.PEPS = planning.PEPS.Where(c => c.ReadyToProcess).ToList();
            planning.PEOS = planning.PEOS.Where(c => c.ReadyToProcess).ToList();
            planning.SE = planning.SE.Where(c => c.ReadyToProcess).ToList();
            planning.SEA = planning.SEA.Where(c => c.ReadyToProcess).ToList();
            planning.SWOE = planning.SWOE.Where(c => c.ReadyToProcess).ToList();
            planning.EE = planning.EE.Where(c => c.ReadyToProcess).ToList();
            var count = planning.GetCount(c => c.ReadyToProcess);
            // If no ready item is left unlocked, unsectedCount is 0 and the row is shown disabled
            // even when the disabled argument is false.
            var unsectedCount = planning.GetCount(c => c.ReadyToProcess && !c.IsLockedInInterface);
            var exported = planning.GetCount(c => c.ReadyToImport);
            // Each count column pairs the ready items of filtered with the cut-down planning list.
            // For example, 3 ready PEOS in filtered against 5 in planning gives "3 (5)". Excluded
            // and Broken always show 0 before the parentheses. Choose comes from comparing count
            // with filtered.ItemsCount. UncheckNeeded is true when every ready item is also
            // ReadyToImport; for example, count 4 and exported 4 gives true.
            var importEntityGridItem = new ImportEntityGridItem
            {
                Id = grouppedId,
                Choose = CommonHelper.GetChooseState(count, filtered.ItemsCount),
                IsDisabled = disabled || unsectedCount == 0,
                HasCrytical = false,
                ImportObjectType = MainTreeType.ParticipantsExam,
                Code =  code,
                Name = name,
                Excluded = string.Format("{0} ({1})", 0, excluded),
                Broken = string.Format("{0} ({1})", 0, broken),
                PVEPSCount = string.Format("{0} ({1})", filtered.PVEPS.Count(c => c.ReadyToProcess), planning.PVEPS.Count),
                PEPSCount = string.Format("{0} ({1})", filtered.PEPS.Count(c => c.ReadyToProcess), planning.PEPS.Count),
                PEOSCount = string.Format("{0} ({1})", filtered.PEOS.Count(c => c.ReadyToProcess), planning.PEOS.Count),
                SEACount = string.Format("{0} ({1})", filtered.SEA.Count(c => c.ReadyToProcess), planning.SEA.Count),
                SWOECount = string.Format("{0} ({1})", filtered.SWOE.Count(c => c.ReadyToProcess), planning.SWOE.Count),
                SECount = string.Format("{0} ({1})", filtered.SE.Count(c => c.ReadyToProcess), planning.SE.Count),
                EECount = string.Format("{0} ({1})", filtered.EE.Count(c => c.ReadyToProcess), planning.EE.Count),

                DeletedPEOS = string.Format("{0} ({1})", filtered.PEOS.Count(c => c.IsDeleted), planning.PEOS.Count(c => c.IsDeleted)),
                DeletedSWOE = string.Format("{0} ({1})", filtered.SWOE.Count(c => c.IsDeleted), planning.SWOE.Count(c => c.IsDeleted)),
                DeletedSEA = string.Format("{0} ({1})", filtered.SEA.Count(c => c.IsDeleted), planning.SEA.Count(c => c.IsDeleted)),
                DeletedEE = string.Format("{0} ({1})", filtered.EE.Count(c => c.IsDeleted), planning.EE.Count(c => c.IsDeleted)),
                PlanningNew = string.Format("{0} ({1})", filtered.GetCount(c => c.IsNew), planning.GetCount(c => c.IsNew)),
                ExportedToPPE = string.Format("{0} ({1})", filtered.GetCount(c => c.IsExportedToPPE), planning.GetCount(c => c.IsExportedToPPE)),
                ChangedPEOS = string.Format("{0} ({1})", filtered.PEOS.Count(c => c.IsChanged), planning.PEOS.Count(c => c.IsChanged)),
                ChangedSWOE = string.Format("{0} ({1})", filtered.SWOE.Count(c => c.IsChanged), planning.SWOE.Count(c => c.IsChanged)),

                UncheckNeeded = exported == count
            };
            result.Add(importEntityGridItem);
        }

        private void View_OnDialogExams()
        {
        	var pop = new ViewObjectsParamsEntity
        	          	{
							Title = "Выбор дат экзаменов для импорта",
							ObjectsCategory = "Экзамены",
							ChooseVisible = true,
        	          		DialogInfoVisible = false
						};
		   	var presenter = new PlanningSelectExamsStepPresenter();
            // Only an OK result goes on; a cancelled dialog leaves the preview as it was.
            if (presenter.ShowDialog(DataSource, pop) == DialogResult.OK)
            {
                // A confirmed dialog that neither added nor removed a selection returns early, so
                // planning is not rebuilt for nothing.
                if(presenter.Unselections.Count == 0 && presenter.Selections.Count == 0) return;
                RefreshPlanning(false);
            }
        }
    }
}
