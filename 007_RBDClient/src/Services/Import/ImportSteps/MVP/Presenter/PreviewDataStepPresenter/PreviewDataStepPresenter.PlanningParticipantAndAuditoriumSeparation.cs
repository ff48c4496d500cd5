/*
 * Builds the lists of participant-exam-on-station and station-exam-auditory records to import for
 * the planning part of the preview. Each method starts from the records that pass
 * IsReadyPlanningFiltered and refreshes the planning template. It then runs that list through
 * SeparateCollection once per view selection, passing the Guid set returned by each call into the
 * next. With force set, excluded records still in the list are re-included, and filtered records
 * that separation removed are excluded. Disabled records that are not excluded are appended last,
 * and only records with ReadyToImport are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using System.Windows.Forms;
using RBD.Client.Services.Import.Common;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        private List<ImportEntity<ParticipantsExamsOnStationDto>> GetSeparatedPEOSCollection(bool force)
        {
            // Copied into a List because SeparateCollection takes it by ref, and the force branch
            // later compares the whole filtered set against what remains in it.
            var sourceData = DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.IsReadyPlanningFiltered).ToList();

            RefreshPlanningTemplate();

            // The set starts empty and is threaded through every SeparateCollection call, so the
            // deleted, new and changed passes share one set of processed ids in that order.
            HashSet<Guid> processedIdCollection = new HashSet<Guid>();

            processedIdCollection = SeparateCollection<ImportEntity<ParticipantsExamsOnStationDto>, ParticipantsExamsOnStationDto>(ref sourceData,
                View.DeletedPEOS,
                c => c.IsDeleted,
                c => !c.IsDeleted, 
                DataSourceManager.DataSource.ParticipantsExamsOnStation,
                processedIdCollection);

            processedIdCollection = SeparateCollection<ImportEntity<ParticipantsExamsOnStationDto>, ParticipantsExamsOnStationDto>(ref sourceData,
                View.PlanningNew,
                c => c.IsNew,
                c => !c.IsNew,
                DataSourceManager.DataSource.ParticipantsExamsOnStation,
                processedIdCollection);

            processedIdCollection = SeparateCollection<ImportEntity<ParticipantsExamsOnStationDto>, ParticipantsExamsOnStationDto>(ref sourceData,
                View.ChangedPEOS,
                c => c.IsChanged,
                c => !c.IsChanged,
                DataSourceManager.DataSource.ParticipantsExamsOnStation,
                processedIdCollection);

            // Without force, exclusion flags are left as they are and only the appending and the
            // ReadyToImport filter below apply.
            if (force)
            {
                // The IsDisabled check skips disabled records here; their leaves are re-included
                // only when ReadyToProcess holds and they are not disabled.
                foreach (var item in sourceData.Where(c => !c.IsDisabled && c.IsExcluded))
                {
                    item.IsExcluded = false;
                    item.ExcludeLeafs(ExclusionType.None, "Исключено по расп. участников", false, false, c => c.ReadyToProcess && !c.IsDisabled);
                }

                // Except uses the element equality of ImportEntity, so a filtered record counts as
                // removed when no equal element is left in sourceData after separation.
                foreach (var item in DataSourceManager.DataSource.ParticipantsExamsOnStation
                    .Where(c => c.IsReadyPlanningFiltered)
                    .Except(sourceData))
                {
                    item.IsExcluded = true;
                    item.ExcludeLeafs(ExclusionType.ParticipantNotImported, "Исключено по расп. участников", false, true, c => !c.IsDisabled && c.ReadyToProcess);
                    // A record deleted through its parent also pushes the exclusion up to parents
                    // that are not excluded, are ready to exclude and are deleted.
                    if(item.IsDeletedByParent)
                        item.ProcessParentsForced(ExclusionType.ParticipantNotImported,null,true, c => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                }
            }

            // Disabled records are appended whether or not they passed the filter or survived
            // separation, as long as they are not excluded.
            sourceData.AddRange(DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.IsDisabled && !c.IsExcluded));
            // ReadyToImport is the final gate, so records appended or re-included above still drop
            // out here if it is false.
            List<ImportEntity<ParticipantsExamsOnStationDto>> result = sourceData.Where(c => c.ReadyToImport).ToList();

            return result;
        }

        private List<ImportEntity<StationExamAuditoryDto>> GetSeparatedSEACollection(bool force)
        {
            // The flow matches the participant method, but there are only the deleted and new
            // passes and no changed pass.
            var sourceData = DataSourceManager.DataSource.StationExamAuditory.Where(c => c.IsReadyPlanningFiltered).ToList();
            RefreshPlanningTemplate();
            HashSet<Guid> processedIdCollection = new HashSet<Guid>();

            processedIdCollection = SeparateCollection<ImportEntity<StationExamAuditoryDto>, StationExamAuditoryDto>(ref sourceData,
                View.DeletedSEA,
                c => c.IsDeleted,
                c => !c.IsDeleted,
                DataSourceManager.DataSource.StationExamAuditory,
                processedIdCollection);

            processedIdCollection = SeparateCollection<ImportEntity<StationExamAuditoryDto>, StationExamAuditoryDto>(ref sourceData,
                View.PlanningNew,
                c => c.IsNew,
                c => !c.IsNew,
                DataSourceManager.DataSource.StationExamAuditory,
                processedIdCollection);

            if (force)
            {
                foreach (var item in sourceData.Where(c => !c.IsDisabled && c.IsExcluded))
                {
                    item.IsExcluded = false;
                    item.ExcludeLeafs(ExclusionType.None, "Исключено по назн. аудиторий", false, false, c => c.ReadyToProcess && !c.IsDisabled);
                    // Unlike the participant branch, a re-included record also resets parents that
                    // are new, excluded and ready to exclude to ExclusionType.None.
                    item.ProcessParentsForced(ExclusionType.None, null, false, c => c.ReadyToExclude && c.IsNew && c.IsExcluded);
                }

                foreach (var item in DataSourceManager.DataSource.StationExamAuditory
                    .Where(c => c.IsReadyPlanningFiltered)
                    .Except(sourceData))
                {
                    item.IsExcluded = true;
                    item.ExcludeLeafs(ExclusionType.ParticipantNotImported, "Исключено по назн. аудиторий", false, true, c => !c.IsDisabled && c.ReadyToProcess);
                    if (item.IsDeletedByParent)
                        item.ProcessParentsForced(ExclusionType.ParticipantNotImported, null, true, c =>!c.IsExcluded && c.ReadyToExclude && c.IsDeleted);
                }
            }

            // As in the participant method, disabled records that are not excluded are added
            // before the ReadyToImport filter.
            sourceData.AddRange(DataSourceManager.DataSource.StationExamAuditory.Where(c => c.IsDisabled && !c.IsExcluded));
            List<ImportEntity<StationExamAuditoryDto>> result = sourceData.Where(c => c.ReadyToImport).ToList();

            return result;
        }
    }
}
