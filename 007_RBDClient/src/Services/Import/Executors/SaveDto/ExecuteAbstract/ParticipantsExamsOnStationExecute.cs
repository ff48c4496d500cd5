/*
 * Base executor for participant exam-on-station records during import. Delete removes rows by id
 * with a single SQL statement run through the bulk-update helper. The static DeleteAllByStations
 * clears planned-exam data for the imported stations and then for the participant-exam pairs that
 * are ready to import. Both stages of that cleanup read the shared wizard settings.
 */
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
    public abstract class ParticipantsExamsOnStationExecute : DtoExecute<ImportEntity<ParticipantsExamsOnStationDto>, RbdParticipantsExamsOnStation>
    {
        #region Methods

        /// <summary>
        /// An empty id sequence returns at once, so no DELETE with an empty IN list is ever sent.
        /// Otherwise the ids go to UpdateHugeData together with the statement's :ids placeholder.
        /// </summary>
        protected override void Delete(IEnumerable<Guid> ids)
        {
            if (!ids.Any()) return;
            string sql = "DELETE FROM rbd_ParticipantsExamsOnStation WHERE ParticipantsExamsOnStationID IN (:ids)";
            ActiveRecordExtensions.UpdateHugeData<ParticipantsExamsOnStationDto, RbdParticipantsExamsOnStation, Guid>(ids, sql);
        }

        protected static void DeleteAllByStations()
        {
            // With no planning exam ids, the whole cleanup is skipped, including the
            // participant-based passes below.
            if (WizardSettings.ImportPlanningExamsIds.Count > 0)
            {
                // For each imported station, this deletes the worker relations, the written and
                // verbal exam places, and the exam-on-station rows for the planned exams.
                foreach (var guid in WizardSettings.ImportStationsIds)
                {
                    RbdStationWorkerOnExam.DeleteAuditoriumExamRelation(guid, WizardSettings.ImportPlanningExamsIds.ToList());
                    RbdParticipantsExamPlacesOnStation.DeleteAllByStationAndExams(guid, WizardSettings.ImportPlanningExamsIds.ToList());
                    RbdParticipantsVerbalExamPlacesOnStation.DeleteAllByStationAndExams(guid, WizardSettings.ImportPlanningExamsIds.ToList());
                    RbdParticipantsExamsOnStation.DeleteAllByStationAndExams(guid, WizardSettings.ImportPlanningExamsIds.ToList());
                }

                // The set collects participant-exam pairs from the ready-to-import written and
                // verbal places. Existing place rows for those participants and planned exams are
                // kept only when their pair is in the set, and are then deleted by id.
                HashSet<ParticipantsExamsDto> peItems = new HashSet<ParticipantsExamsDto>();
                peItems.UnionWith(DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Where(c => c.ReadyToImport).Select(c => c.Item.DirtyParticipantsExamsDto()));
                peItems.UnionWith(DataSourceManager.DataSource.ParticipantsVerbalExamPlacesOnStation.Where(c => c.ReadyToImport).Select(c => c.Item.DirtyParticipantsExamsDto()));
                HashSet<ParticipantsExamPlacesOnStationDto> pepos = new HashSet<ParticipantsExamPlacesOnStationDto>();
                pepos.UnionWith(RbdParticipantsExamPlacesOnStation.FindDtoAllByParticipantsAndExams(peItems.Select(c => c.Participant), WizardSettings.ImportPlanningExamsIds).Where(c => peItems.Contains(c.DirtyParticipantsExamsDto())));
                RbdParticipantsExamPlacesOnStation.DeleteAllByIds(pepos.Select(c => c.DtoID));

                // This repeats the same pass for exam-on-station rows, using the pairs from the
                // ready-to-import exam-on-station entities.
                peItems = new HashSet<ParticipantsExamsDto>();
                peItems.UnionWith(DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.ReadyToImport).Select(c => c.Item.DirtyParticipantsExamsDto()));
                HashSet<ParticipantsExamsOnStationDto> pepostation = new HashSet<ParticipantsExamsOnStationDto>();
                pepostation.UnionWith(RbdParticipantsExamsOnStation.FindDtoAllByParticipantsAndExams(peItems.Select(c => c.Participant), WizardSettings.ImportPlanningExamsIds.ToArray()).Where(c => peItems.Contains(c.DirtyParticipantsExamsDto())));
                RbdParticipantsExamsOnStation.DeleteAllByIds(pepostation.Select(c => c.DtoID));
            }
        }

        #endregion
    }
}
