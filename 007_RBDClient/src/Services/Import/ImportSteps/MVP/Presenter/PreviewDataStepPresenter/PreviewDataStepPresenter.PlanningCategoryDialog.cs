/*
 * Opens a read-only preview dialog for one planning category chosen on the preview step, then
 * pushes the user's include/exclude choices back into the shared import data. The planning rows
 * come from DataSourceManager.DataSource, loaded for the entity's Id in a way that depends on the
 * wizard sender. The category picks both the dialog kind (a flat list for one entity type, or a
 * tabbed view over a whole PlanningSource) and the row filter. When the dialog returns OK, a pair
 * of loops per affected entity type first reverses exclusions and then applies new ones across the
 * whole data source. The planning view is refreshed only if at least one entity was touched.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Windows.Forms;
using DevExpress.XtraNavBar;

using RBD.Common.Enums;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.DataSource;

using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        #region Manage Planning Dialog
        
        /// <summary>
        /// parms carries dialog settings and gets its title (and for Broken, ChooseVisible) set
        /// here; entity.Id must hold a boxed Guid, because the unboxing casts below throw
        /// otherwise. Categories with no branch, including the group near the end, show nothing and
        /// change nothing.
        /// </summary>
        private void PlanningDialogProcessing(ViewObjectsParamsEntity parms, ImportEntityGridItem entity, ImportObjectCategory category)
        {
            // Cleared first so that every dialog opened below, list or tabbed, starts with the
            // info panel hidden.
            parms.DialogInfoVisible = false;

            PlanningSource source = new PlanningSource();
            PlanningSource rows = new PlanningSource();
            // With the OrgWork sender, an empty Guid Id is passed on as null to
            // GetPlanningSourceByOY; a non-empty Id is passed as-is. Any other sender loads by
            // MOYO with the Id as given, empty or not.
            if(WizardSettings.Sender == ImportSenderType.OrgWork)
                if ((Guid)entity.Id==Guid.Empty)
                    source = DataSourceManager.DataSource.GetPlanningSourceByOY(null);
                else
                    source = DataSourceManager.DataSource.GetPlanningSourceByOY((Guid)entity.Id);
            else
                source = DataSourceManager.DataSource.GetPlanningSourceByMOYO((Guid)entity.Id);
            // rows keeps only entries matching ReadyToProcess and feeds the list dialogs and the
            // SE selection. The tabbed categories filter source themselves, so Broken or Excluded
            // objects are not lost to this filter.
            rows = source.GetPlanningSource(c => c.ReadyToProcess);
            // Set by any loop body that changes an entity after an OK result; it alone decides
            // whether RefreshPlanning runs at the end.
            bool isProcessed = false;

            // Each branch builds a typed presenter over ImportObjectsViewDialog or
            // ImportObjectsTabbedViewDialog. The inner switch then sets the title and fills the
            // rows for the exact category, and the OK block reconciles exclusion flags.
            switch (category)
            {
                case ImportObjectCategory.PVEPSCount:
                    // Presenter for the list dialog over oral-exam participant placements; the
                    // list gets every ReadyToProcess PVEPS row.
                    ImportCommonViewPresenter<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> pvepsDialog = new ImportCommonViewPresenter<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>>(typeof(ImportObjectsViewDialog));
                    List<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> pvepsList = new List<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>>();
                    switch (category)
                    {
                        case ImportObjectCategory.PVEPSCount: parms.Title = "Распределения участников"; pvepsList.AddRange(rows.PVEPS); break;
                        default: break;
                    }
                    // Only DialogResult.OK applies changes. Any other result skips the loops, so
                    // isProcessed stays false and nothing is refreshed.
                    if (pvepsDialog.ShowDialog(pvepsList, parms) == DialogResult.OK)
                    {
                        HashSet<StationsExamsDto> seitems = new HashSet<StationsExamsDto>();

                        // These loops walk the whole ParticipantsVerbalExamPlacesOnStation
                        // collection of the data source, not just pvepsList, so every entity with
                        // the flag set is affected.
                        foreach (ImportEntity<ParticipantsVerbalExamPlacesOnStationDto> entityPVEPS in DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsExcluded))
                        {
                            // Item is cast to ParticipantsExamPlacesOnStationDto to read
                            // StationExamDto. The HashSet keeps each station-exam once, however
                            // many placements refer to it.
                            if (!seitems.Contains(((ParticipantsExamPlacesOnStationDto)entityPVEPS.Item).StationExamDto))
                                seitems.Add(((ParticipantsExamPlacesOnStationDto)entityPVEPS.Item).StationExamDto);
                            isProcessed = true;
                            // Exclusion is cleared before the IsNew check, so ProcessParentsForced
                            // runs with this entity already included again.
                            entityPVEPS.IsExcluded = false;
                            // For new entities only, ProcessParentsForced is called with
                            // ExclusionOfParticipants and a predicate limited to ancestors that
                            // are ReadyToExclude, IsNew and still IsExcluded.
                            if (entityPVEPS.IsNew)
                                entityPVEPS.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        // This pass runs after the un-exclude pass. Where is evaluated lazily
                        // while the loop runs, so IsNotExcluded is tested against flags as the
                        // first pass left them.
                        foreach (ImportEntity<ParticipantsVerbalExamPlacesOnStationDto> entityPVEPS in DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entityPVEPS.IsExcluded = true;
                            // ExcludeLeafs is called with ExclusionType.Parent and a filter
                            // limited to leaves that are not disabled and are ReadyToProcess.
                            entityPVEPS.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess);
                            // Only when IsDeletedByParent holds is ProcessParentsForced called,
                            // with ExclusionType.Parent and a filter for ancestors not excluded,
                            // ReadyToExclude and IsDeleted.
                            if (entityPVEPS.IsDeletedByParent)
                                entityPVEPS.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }
                    }
                    break;
                // Same flow as the PVEPS branch for written-exam placements, except that
                // StationExamDto is read from Item directly without a cast.
                case ImportObjectCategory.PEPSCount:
                    ImportCommonViewPresenter<ImportEntity<ParticipantsExamPlacesOnStationDto>> pepsDialog = new ImportCommonViewPresenter<ImportEntity<ParticipantsExamPlacesOnStationDto>>(typeof(ImportObjectsViewDialog));
                    List<ImportEntity<ParticipantsExamPlacesOnStationDto>> pepsList = new List<ImportEntity<ParticipantsExamPlacesOnStationDto>>();
                    switch (category)
                    {
                        case ImportObjectCategory.PEPSCount: parms.Title = "Распределения участников"; pepsList.AddRange(rows.PEPS); break;
                        default: break;
                    }
                    // On OK the same two passes run over ParticipantsExamPlacesOnStation: first
                    // un-exclude (with parent handling for new rows), then exclude with leaf and
                    // deleted-parent handling.
                    if (pepsDialog.ShowDialog(pepsList, parms) == DialogResult.OK)
                    {
                        HashSet<StationsExamsDto> seitems = new HashSet<StationsExamsDto>();

                        // Scans the full data source collection, so rows the dialog did not show
                        // but that carry IsExcluded are also switched back.
                        foreach (ImportEntity<ParticipantsExamPlacesOnStationDto> entityPEPS in DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Where(c => c.IsExcluded))
                        {
                            if (!seitems.Contains(entityPEPS.Item.StationExamDto))
                                seitems.Add(entityPEPS.Item.StationExamDto);
                            isProcessed = true;
                            entityPEPS.IsExcluded = false;
                            if (entityPEPS.IsNew)
                                entityPEPS.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        // Evaluated after the previous loop has finished. Any entity that loop
                        // just re-included is tested against its new flags.
                        foreach (ImportEntity<ParticipantsExamPlacesOnStationDto> entityPEPS in DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entityPEPS.IsExcluded = true;
                            entityPEPS.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess); ;
                            if (entityPEPS.IsDeletedByParent)
                                entityPEPS.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }
                    }
                    break;
                // Three categories share one list dialog over participant exam assignments; they
                // differ only in title and in the row filter chosen below.
                case ImportObjectCategory.PEOSCount:
                case ImportObjectCategory.DeletedPEOS:
                case ImportObjectCategory.ChangedPEOS:
                    ImportCommonViewPresenter<ImportEntity<ParticipantsExamsOnStationDto>> peosDialog = new ImportCommonViewPresenter<ImportEntity<ParticipantsExamsOnStationDto>>(typeof(ImportObjectsViewDialog));
                    List<ImportEntity<ParticipantsExamsOnStationDto>> peosList = new List<ImportEntity<ParticipantsExamsOnStationDto>>();
                    // Example: for DeletedPEOS with ReadyToProcess rows r1 (deleted), r2 (changed)
                    // and r3 (new), peosList becomes [r1]; ChangedPEOS gives [r2], and PEOSCount
                    // gives all three.
                    switch (category)
                    {
                        case ImportObjectCategory.PEOSCount: parms.Title = "Распределения участников"; peosList.AddRange(rows.PEOS); break;
                        case ImportObjectCategory.DeletedPEOS: parms.Title = "Удаленные распределения участников"; peosList.AddRange(rows.PEOS.Where(c => c.IsDeleted)); break;
                        case ImportObjectCategory.ChangedPEOS: parms.Title = "Измененные распределения участников"; peosList.AddRange(rows.PEOS.Where(c => c.IsChanged)); break;
                        default: break;
                    }
                    // The reconciliation covers every ParticipantsExamsOnStation entity in the
                    // data source, whichever of the three filters produced the shown list.
                    if (peosDialog.ShowDialog(peosList, parms) == DialogResult.OK)
                    {
                        HashSet<StationsExamsDto> seitems = new HashSet<StationsExamsDto>();

                        foreach (ImportEntity<ParticipantsExamsOnStationDto> entityPEOS in DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.IsExcluded))
                        {
                            if (!seitems.Contains(entityPEOS.Item.StationExamDto))
                                seitems.Add(entityPEOS.Item.StationExamDto);
                            isProcessed = true;
                            entityPEOS.IsExcluded = false;
                            if (entityPEOS.IsNew)
                                entityPEOS.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        // Exclude pass for participant exam assignments, with the same leaf and
                        // deleted-parent follow-up as the other entity types.
                        foreach (ImportEntity<ParticipantsExamsOnStationDto> entityPEOS in DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entityPEOS.IsExcluded = true;
                            entityPEOS.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess); ;
                            if (entityPEOS.IsDeletedByParent)
                                entityPEOS.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }
                    }
                    break;
                // Worker-to-exam assignments use the same three-way split as the participant
                // assignments: all rows, deleted rows or changed rows.
                case ImportObjectCategory.SWOECount:
                case ImportObjectCategory.DeletedSWOE:
                case ImportObjectCategory.ChangedSWOE:
                    ImportCommonViewPresenter<ImportEntity<StationWorkerOnExamDto>> swoeDialog = new ImportCommonViewPresenter<ImportEntity<StationWorkerOnExamDto>>(typeof(ImportObjectsViewDialog));
                    List<ImportEntity<StationWorkerOnExamDto>> swoeList = new List<ImportEntity<StationWorkerOnExamDto>>();
                    switch (category)
                    {
                        case ImportObjectCategory.SWOECount: parms.Title = "Назначения работников на экзамены"; swoeList.AddRange(rows.SWOE); break;
                        case ImportObjectCategory.DeletedSWOE: parms.Title = "Удаленные назначения работников"; swoeList.AddRange(rows.SWOE.Where(c => c.IsDeleted)); break;
                        case ImportObjectCategory.ChangedSWOE: parms.Title = "Измененные назначения работников"; swoeList.AddRange(rows.SWOE.Where(c => c.IsChanged)); break;
                        default: break;
                    }
                    if (swoeDialog.ShowDialog(swoeList, parms) == DialogResult.OK)
                    {
                        HashSet<StationsExamsDto> seitems = new HashSet<StationsExamsDto>();

                        // Un-exclude pass over all StationWorkerOnExam entities; new ones also get
                        // the forced parent processing.
                        foreach (ImportEntity<StationWorkerOnExamDto> entitySWOE in DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsExcluded))
                        {
                            if (!seitems.Contains(entitySWOE.Item.StationExamDto))
                                seitems.Add(entitySWOE.Item.StationExamDto);
                            isProcessed = true;
                            entitySWOE.IsExcluded = false;
                            if (entitySWOE.IsNew)
                                entitySWOE.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        // Exclude pass over worker assignments, run after the un-exclude pass for
                        // the same collection.
                        foreach (ImportEntity<StationWorkerOnExamDto> entitySWOE in DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entitySWOE.IsExcluded = true;
                            entitySWOE.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess);
                            if (entitySWOE.IsDeletedByParent)
                                entitySWOE.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }
                    }
                    break;
                // Auditorium assignments offer only the full list and the deleted subset.
                case ImportObjectCategory.SEACount:
                case ImportObjectCategory.DeletedSEA:
                    ImportCommonViewPresenter<ImportEntity<StationExamAuditoryDto>> seaDialog = new ImportCommonViewPresenter<ImportEntity<StationExamAuditoryDto>>(typeof(ImportObjectsViewDialog));
                    List<ImportEntity<StationExamAuditoryDto>> seaList = new List<ImportEntity<StationExamAuditoryDto>>();
                    switch (category)
                    {
                        case ImportObjectCategory.SEACount: parms.Title = "Назначения аудиторий"; seaList.AddRange(rows.SEA); break;
                        case ImportObjectCategory.DeletedSEA: parms.Title = "Удаленные назначения аудиторий"; seaList.AddRange(rows.SEA.Where(c => c.IsDeleted)); break;
                        default: break;
                    }
                    // On OK the StationExamAuditory entities are reconciled in the same two-pass
                    // order.
                    if (seaDialog.ShowDialog(seaList, parms) == DialogResult.OK)
                    {
                        HashSet<StationsExamsDto> seitems = new HashSet<StationsExamsDto>();

                        foreach (ImportEntity<StationExamAuditoryDto> entitySEA in DataSourceManager.DataSource.StationExamAuditory.Where(c => c.IsExcluded))
                        {
                            if (!seitems.Contains(entitySEA.Item.StationExamDto))
                                seitems.Add(entitySEA.Item.StationExamDto);
                            isProcessed = true;
                            entitySEA.IsExcluded = false;
                            // In this branch ProcessParentsForced is called for every re-included
                            // auditory assignment, with no IsNew check. Its predicate still limits
                            // the call to ancestors that are new, ReadyToExclude and excluded.
                            entitySEA.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        // Exclude pass for auditory assignments; the deleted-parent follow-up is
                        // wrapped in braces but behaves like the other branches.
                        foreach (ImportEntity<StationExamAuditoryDto> entitySEA in DataSourceManager.DataSource.StationExamAuditory.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entitySEA.IsExcluded = true;
                            entitySEA.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess);
                            if (entitySEA.IsDeletedByParent)
                            {
                                entitySEA.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                            }
                        }
                    }
                    break;
                // Tabbed categories show a whole PlanningSource across entity types, so after OK
                // every planning collection is reconciled. The station-exam parents are also
                // repaired at the end.
                case ImportObjectCategory.Broken:
                case ImportObjectCategory.Excluded:
                case ImportObjectCategory.NeededToDeletePEPS:
                case ImportObjectCategory.ExportedToPPE:
                case ImportObjectCategory.PEPSWithChangedPlanning:
                case ImportObjectCategory.PlanningNew:
                    ImportTabbedViewPresenter tabbedDialog = new ImportTabbedViewPresenter(typeof(ImportObjectsTabbedViewDialog));
                    // Starts empty. NeededToDeletePEPS and PEPSWithChangedPlanning assign nothing
                    // below, so their dialog receives this empty source.
                    PlanningSource SE = new PlanningSource();
                    switch (category)
                    {
                        // Broken also hides the choose control through ChooseVisible = false.
                        // Unlike the list categories, these filters run on the unfiltered source,
                        // not on rows.
                        case ImportObjectCategory.Broken: parms.ChooseVisible = false; parms.Title = "Некорректные объекты планирования"; SE = source.GetPlanningSource(c => c.IsAnyBroken); break;
                        case ImportObjectCategory.Excluded: parms.Title = "Исключенные объекты планирования"; SE = source.GetPlanningSource(c => c.IsAnyExcluded); break;
                        case ImportObjectCategory.NeededToDeletePEPS: parms.Title = "Данные, требующие удаления рассадки"; break;
                        case ImportObjectCategory.PEPSWithChangedPlanning: parms.Title = "Данные рассадки с измененным планированием"; break;
                        // PlanningNew needs both conditions: an object only shows if it is
                        // ReadyToProcess and IsNew.
                        case ImportObjectCategory.PlanningNew: parms.Title = "Новые распределения и назначения"; SE = source.GetPlanningSource(c => c.ReadyToProcess && c.IsNew); break;
                        case ImportObjectCategory.ExportedToPPE: parms.Title = "Данные, экспортированные в модуль ППЭ"; 
                            HashSet<StationsExamsDto> seitems = new HashSet<StationsExamsDto>();
                            // Shows only objects flagged IsExportedToPPE, taken from the full
                            // source.
                            SE = source.GetPlanningSource(c => c.IsExportedToPPE); 
                            break;
                        case ImportObjectCategory.PEPSDeleted: break;
                        default: break;
                    }
                    // Whatever was shown, the OK block below touches station-exams, placements,
                    // assignments, auditoriums and expert assignments in the whole data source.
                    if (tabbedDialog.ShowDialog(SE, parms) == DialogResult.OK)
                    {
                        // Collects the StationExamDto of every child entity re-included by the
                        // passes below. The final loop uses it to re-include the parent
                        // station-exams.
                        HashSet<StationsExamsDto> seitems = new HashSet<StationsExamsDto>();
                        // Station-exams are handled first, so their exclusion state is settled
                        // before any child collection is processed.
                        foreach (ImportEntity<StationsExamsDto> entitySE in DataSourceManager.DataSource.StationsExams.Where(c => c.IsExcluded))
                        {
                            isProcessed = true;
                            entitySE.IsExcluded = false;
                            // For a deleted station-exam being re-included, ExcludeLeafs runs with
                            // a mask. ANDing ExclusionOfParticipants with the complement of
                            // ExclusionFromExpertsReserve clears that bit, so the expert-reserve
                            // flag is not passed; the filter allows ReadyToProcess leaves.
                            if (entitySE.IsDeleted)
                                entitySE.ExcludeLeafs(ExclusionType.ExclusionOfParticipants & ~ExclusionType.ExclusionFromExpertsReserve, null, false, false, c => c.ReadyToProcess);
                            if (entitySE.IsNew)
                                entitySE.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        // Exclude pass for station-exams, evaluated after the re-include pass
                        // above.
                        foreach (ImportEntity<StationsExamsDto> entitySE in DataSourceManager.DataSource.StationsExams.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entitySE.IsExcluded = true;
                            entitySE.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess);
                            if (entitySE.IsDeletedByParent)
                                entitySE.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }

                        // Child passes follow in a fixed order: written placements, oral
                        // placements, participant assignments, worker assignments, auditoriums,
                        // then expert assignments. Each re-included child records its station-exam
                        // in seitems.
                        foreach (ImportEntity<ParticipantsExamPlacesOnStationDto> entityPEPS in DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Where(c => c.IsExcluded))
                        {
                            if (!seitems.Contains(entityPEPS.Item.StationExamDto))
                                seitems.Add(entityPEPS.Item.StationExamDto);
                            isProcessed = true;
                            entityPEPS.IsExcluded = false;
                            if (entityPEPS.IsNew)
                                entityPEPS.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        // In this tabbed block the placement exclude pass calls no ExcludeLeafs;
                        // only the deleted-parent follow-up runs.
                        foreach (ImportEntity<ParticipantsExamPlacesOnStationDto> entityPEPS in DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entityPEPS.IsExcluded = true;
                            if (entityPEPS.IsDeletedByParent)
                                entityPEPS.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }

                        // Oral placements are recorded through the same
                        // ParticipantsExamPlacesOnStationDto cast used in the PVEPS branch.
                        foreach (ImportEntity<ParticipantsVerbalExamPlacesOnStationDto> entityPVEPS in DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsExcluded))
                        {
                            if (!seitems.Contains(((ParticipantsExamPlacesOnStationDto)entityPVEPS.Item).StationExamDto))
                                seitems.Add(((ParticipantsExamPlacesOnStationDto)entityPVEPS.Item).StationExamDto);
                            isProcessed = true;
                            entityPVEPS.IsExcluded = false;
                            if (entityPVEPS.IsNew)
                                entityPVEPS.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        // As with written placements here, excluding an oral placement triggers
                        // only the deleted-parent follow-up.
                        foreach (ImportEntity<ParticipantsVerbalExamPlacesOnStationDto> entityPVEPS in DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entityPVEPS.IsExcluded = true;
                            if (entityPVEPS.IsDeletedByParent)
                                entityPVEPS.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }

                        // Participant assignment passes, identical to the PEOS branch, but now run
                        // as part of the tabbed reconciliation.
                        foreach (ImportEntity<ParticipantsExamsOnStationDto> entityPEOS in DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.IsExcluded))
                        {
                            if (!seitems.Contains(entityPEOS.Item.StationExamDto))
                                seitems.Add(entityPEOS.Item.StationExamDto);
                            isProcessed = true;
                            entityPEOS.IsExcluded = false;
                            if (entityPEOS.IsNew)
                                entityPEOS.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        foreach (ImportEntity<ParticipantsExamsOnStationDto> entityPEOS in DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entityPEOS.IsExcluded = true;
                            entityPEOS.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess); ;
                            if (entityPEOS.IsDeletedByParent)
                                entityPEOS.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }

                        // Worker assignment passes; re-included ones add their station-exam to
                        // seitems like the other child types.
                        foreach (ImportEntity<StationWorkerOnExamDto> entitySWOE in DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsExcluded))
                        {
                            if (!seitems.Contains(entitySWOE.Item.StationExamDto))
                                seitems.Add(entitySWOE.Item.StationExamDto);
                            isProcessed = true;
                            entitySWOE.IsExcluded = false;
                            if (entitySWOE.IsNew)
                                entitySWOE.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        foreach (ImportEntity<StationWorkerOnExamDto> entitySWOE in DataSourceManager.DataSource.StationWorkerOnExam.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entitySWOE.IsExcluded = true;
                            entitySWOE.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess);
                            if (entitySWOE.IsDeletedByParent)
                                entitySWOE.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }

                        // Auditory assignment passes; here the forced parent processing on
                        // re-include runs only for IsNew entities.
                        foreach (ImportEntity<StationExamAuditoryDto> entitySEA in DataSourceManager.DataSource.StationExamAuditory.Where(c => c.IsExcluded))
                        {
                            if (!seitems.Contains(entitySEA.Item.StationExamDto))
                                seitems.Add(entitySEA.Item.StationExamDto);
                            isProcessed = true;
                            entitySEA.IsExcluded = false;
                            if (entitySEA.IsNew)
                                entitySEA.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        foreach (ImportEntity<StationExamAuditoryDto> entitySEA in DataSourceManager.DataSource.StationExamAuditory.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entitySEA.IsExcluded = true;
                            entitySEA.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess);
                            if (entitySEA.IsDeletedByParent)
                                entitySEA.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }

                        // Expert assignments are reconciled but add nothing to seitems, so they
                        // never cause a station-exam to be re-included below.
                        foreach (ImportEntity<ExpertsExamsDto> entityEE in DataSourceManager.DataSource.ExpertsExams.Where(c => c.IsExcluded))
                        {
                            isProcessed = true;
                            entityEE.IsExcluded = false;
                            if (entityEE.IsNew)
                                entityEE.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        foreach(ImportEntity<ExpertsExamsDto> entityEE in DataSourceManager.DataSource.ExpertsExams.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entityEE.IsExcluded = true;
                            entityEE.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess);
                            if (entityEE.IsDeletedByParent)
                                entityEE.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }

                        // Runs last so it overrides the station-exam exclude pass. Example: if
                        // placement P on station-exam S was re-included above, S is in seitems,
                        // and S is set back to not excluded even if the second pass had just
                        // excluded it. isProcessed is not set here, because any seitems entry
                        // means a child loop already set it.
                        foreach (ImportEntity<StationsExamsDto> entitySE in DataSourceManager.DataSource.StationsExams.Where(c => seitems.Contains(c.Item)))
                        {
                            entitySE.IsExcluded = false;
                            // Only new station-exams get the forced parent processing, with the
                            // same predicate used for other re-included entities.
                            if (entitySE.IsNew)
                                entitySE.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }
                    }
                    break;
                // Expert assignment list: all ReadyToProcess rows or only those marked deleted.
                case ImportObjectCategory.EECount:
                case ImportObjectCategory.DeletedEE:
                    ImportCommonViewPresenter<ImportEntity<ExpertsExamsDto>> eeDialog = new ImportCommonViewPresenter<ImportEntity<ExpertsExamsDto>>(typeof(ImportObjectsViewDialog));
                    List<ImportEntity<ExpertsExamsDto>> eeList = new List<ImportEntity<ExpertsExamsDto>>();
                    switch (category)
                    {
                        case ImportObjectCategory.EECount: parms.Title = "Назначения экспертов"; eeList.AddRange(rows.EE); break;
                        case ImportObjectCategory.DeletedEE: parms.Title = "Эксперты снятые с экзаменов"; eeList.AddRange(rows.EE.Where(c => c.IsDeleted)); break;
                        default: break;
                    }
                    // This OK block reconciles only the ExpertsExams collection; no station-exam
                    // or child is revisited.
                    if (eeDialog.ShowDialog(eeList, parms) == DialogResult.OK)
                    {
                        // Re-include pass for expert assignments, with forced parent processing
                        // for new ones.
                        foreach (ImportEntity<ExpertsExamsDto> entityEE in DataSourceManager.DataSource.ExpertsExams.Where(c => c.IsExcluded))
                        {
                            isProcessed = true;
                            entityEE.IsExcluded = false;
                            if (entityEE.IsNew)
                                entityEE.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        foreach (ImportEntity<ExpertsExamsDto> entityEE in DataSourceManager.DataSource.ExpertsExams.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entityEE.IsExcluded = true;
                            entityEE.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess);
                            if (entityEE.IsDeletedByParent)
                                entityEE.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }
                    }
                    break;
                // Each of these categories shows station-exam rows. The PEPS categories choose
                // station-exams indirectly, through the placements that point at them.
                case ImportObjectCategory.SECount:
                case ImportObjectCategory.PEPSDeleted:
                case ImportObjectCategory.PEPSNew:
                case ImportObjectCategory.PEPSChanged:
                    // Set of station-exam keys. Duplicates collapse, so a station-exam referenced
                    // by many placements is listed once.
                    HashSet<StationsExamsDto> sedtocoll = new HashSet<StationsExamsDto>();
                    ImportCommonViewPresenter<ImportEntity<StationsExamsDto>> seDialog = new ImportCommonViewPresenter<ImportEntity<StationsExamsDto>>(typeof(ImportObjectsViewDialog));
                    List<ImportEntity<StationsExamsDto>> seList = new List<ImportEntity<StationsExamsDto>>();
                    switch (category)
                    {
                        // Example: deleted placements on station-exams A, A and B give the set {A,
                        // B}. Only ReadyToProcess placements count, since rows was filtered.
                        case ImportObjectCategory.PEPSDeleted: parms.Title = "ППЭ с удаленной рассадкой"; sedtocoll.UnionWith(rows.PEPS.Where(c => c.IsDeleted).Select(c => c.Item.StationExamDto)); break;
                        case ImportObjectCategory.PEPSChanged: parms.Title = "ППЭ с измененной рассадкой"; sedtocoll.UnionWith(rows.PEPS.Where(c => c.IsChanged).Select(c => c.Item.StationExamDto)); break;
                        case ImportObjectCategory.PEPSNew: parms.Title = "ППЭ с новой рассадкой"; sedtocoll.UnionWith(rows.PEPS.Where(c => c.IsNew).Select(c => c.Item.StationExamDto)); break;
                        // For SECount every ReadyToProcess station-exam key is taken, so the
                        // filter below keeps all of rows.SE.
                        case ImportObjectCategory.SECount: parms.Title = "Назначения ППЭ на экзамен"; sedtocoll.UnionWith(rows.SE.Select(c => c.Item)); break;
                    }
                    // Replaces the empty list with the ReadyToProcess station-exam entities whose
                    // Item is in the set, in rows.SE order. A category that added no key yields an
                    // empty list.
                    seList = rows.SE.Where(c => sedtocoll.Contains(c.Item)).ToList();
                    // On OK only the StationsExams collection is reconciled, using the same mask
                    // and order as in the tabbed branch.
                    if (seDialog.ShowDialog(seList, parms) == DialogResult.OK)
                    {
                        // Re-include pass: deleted station-exams pass their leaves the
                        // ExclusionOfParticipants mask without the expert-reserve bit, and new
                        // ones get forced parent processing.
                        foreach (ImportEntity<StationsExamsDto> entitySE in DataSourceManager.DataSource.StationsExams.Where(c => c.IsExcluded))
                        {
                            isProcessed = true;
                            entitySE.IsExcluded = false;
                            if (entitySE.IsDeleted)
                                entitySE.ExcludeLeafs(ExclusionType.ExclusionOfParticipants & ~ExclusionType.ExclusionFromExpertsReserve, null, false, false, c => c.ReadyToProcess);
                            if (entitySE.IsNew)
                                entitySE.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                        }

                        // Exclude pass over station-exams, run after the re-include pass.
                        foreach (ImportEntity<StationsExamsDto> entitySE in DataSourceManager.DataSource.StationsExams.Where(c => c.IsNotExcluded))
                        {
                            isProcessed = true;
                            entitySE.IsExcluded = true;
                            entitySE.ExcludeLeafs(ExclusionType.Parent, null, false, true, c => !c.IsDisabled && c.ReadyToProcess);
                            if (entitySE.IsDeletedByParent)
                                entitySE.ProcessParentsForced(ExclusionType.Parent, null, true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                        }
                    }
                    break;
                // For these categories no dialog opens here and no flags change, so isProcessed
                // stays false and nothing is refreshed.
                case ImportObjectCategory.CryticalPlanningChanges:
                case ImportObjectCategory.DeletedOYWithParticipants:
                case ImportObjectCategory.DeletedOYWithSbor:
                case ImportObjectCategory.DeletedOYWithPlanning:
                case ImportObjectCategory.ParticipantWithDeletedExams:
                case ImportObjectCategory.ParticipantWithoutExams:
                case ImportObjectCategory.ParticipantPersonalDataChanged:
                case ImportObjectCategory.RegistrationCancellation:
                case ImportObjectCategory.WithIncorrectedAuditoriums:
                case ImportObjectCategory.PPEWithoutAuditoriums:
                case ImportObjectCategory.PPEWithDeletedAuditoriums:
                case ImportObjectCategory.WorkerWithoutSpec:
                case ImportObjectCategory.WorkerWithChangedPersData:
                case ImportObjectCategory.SWOSCount:
                case ImportObjectCategory.DeletedPlannedInPPE:
                case ImportObjectCategory.ExpertWithoutSpec:
                case ImportObjectCategory.ExpertWithChangedPersData:
                    break;
            }

            // Refresh is skipped on cancel, for categories without a dialog, and when an OK pass
            // found no entities to change.
            if (isProcessed)
            {            
                // Called with false once, after all flag changes, so the planning view reflects
                // the new exclusion state.
                RefreshPlanning(false);
            }
        }

        #endregion //Manage Planning Dialog
    }
}
