/*
 * Corrects planning records in the shared import data before they are saved.
 * FixStationExamsDeletion takes station-exam and worker-on-station assignments that are being
 * imported as deletions. For each one, it finds dependent records whose database copy was attached
 * to that assignment but whose incoming copy names another station, and turns them into relation
 * deletions. Execute goes through each valid deserialized source and hides auto-appointed
 * station-exam assignments that have no importable planning left. Unless the sender is PKKKO, it
 * then splits the planning by locks.
 */
using System.Linq;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using DataSourceRefreshers = RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    /// <summary>
    /// Содержит логику исправления планирования
    /// </summary>
    public class PlanningCorrector : StepExecutorBase
    {
        /// <summary>
        /// Возвращает новый экземпляр класса <see cref="PlanningCorrector"/>
        /// </summary>
        public static PlanningCorrector Instance
        {
            get
            {
                // Each access builds a new corrector, so no state is shared between callers.
                return new PlanningCorrector();
            }
        }

        /// <summary>
        /// Исправляет исключение для назначения на экзамен - делает его в базе отмененным 
        /// </summary>
        public static void FixStationExamsDeletion()
        {
            // The outer loop selects station-exam assignments that will be imported as deleted and
            // are not excluded. Each one is matched to children through the children's DbItem
            // station and exam, not through their incoming values.
            foreach (var item in DataSourceManager.DataSource.StationsExams
                .Where(c =>
                    c.ReadyToImport
                    && c.IsDeleted
                    && !c.IsExcluded))
            {
                // Picks participant assignments that are not ready to import and whose database
                // copy sat on this station and exam. Their incoming copy must point to a different
                // station. Unlike the two scans below, this one does not require ReadyToExclude.
                foreach (var participantsOnStation in DataSourceManager.DataSource.ParticipantsExamsOnStation
                    .Where(c =>
                        !c.ReadyToImport
                        && c.IsChanged
                        && c.DbItem != null
                        && c.Item.Station != c.DbItem.Station
                        && c.DbItem.Station == item.Item.Station
                        && c.DbItem.Exam == item.Item.Exam))
                {
                    // The record becomes a deletion. Its exclusion then swaps one bit for another.
                    participantsOnStation.IsDeleted = true;
                    // Removes only the ParentItemRequired bit and adds CustomExclusion, keeping
                    // other bits. For example, ParentItemRequired plus some flag X becomes X plus
                    // CustomExclusion.
                    participantsOnStation.Exclusion &= ~RBD.Common.Enums.ExclusionType.ParentItemRequired;
                    participantsOnStation.Exclusion |= RBD.Common.Enums.ExclusionType.CustomExclusion;
                    // Records the parent's description text with DeletionByRelation as the reason
                    // for the deletion.
                    DataSourceRefreshers.RefreshActions.MarkDeletedByParent(participantsOnStation,
                        "Назначение ППЭ на экзамен (БД)", RBD.Common.Enums.DeletionType.DeletionByRelation);
                }

                // This is the same cascade for workers assigned to an exam, but a record must also
                // be ReadyToExclude to qualify.
                foreach (var stationWorkerOnExam in DataSourceManager.DataSource.StationWorkerOnExam
                    .Where(c =>
                        !c.ReadyToImport
                        && c.ReadyToExclude
                        && c.IsChanged
                        && c.DbItem != null
                        && c.Item.Station != c.DbItem.Station
                        && c.DbItem.Station == item.Item.Station
                        && c.DbItem.Exam == item.Item.Exam))
                {
                    stationWorkerOnExam.IsDeleted = true;
                    stationWorkerOnExam.Exclusion &= ~RBD.Common.Enums.ExclusionType.ParentItemRequired;
                    stationWorkerOnExam.Exclusion |= RBD.Common.Enums.ExclusionType.CustomExclusion;
                    DataSourceRefreshers.RefreshActions.MarkDeletedByParent(stationWorkerOnExam,
                        "Назначение ППЭ на экзамен (БД)", RBD.Common.Enums.DeletionType.DeletionByRelation);
                }

                // This is the same cascade for station-exam auditoriums; the loop variable name is
                // reused from the worker scan.
                foreach (var stationWorkerOnExam in DataSourceManager.DataSource.StationExamAuditory
                    .Where(c =>
                        !c.ReadyToImport
                        && c.ReadyToExclude
                        && c.IsChanged
                        && c.DbItem != null
                        && c.Item.Station != c.DbItem.Station
                        && c.DbItem.Station == item.Item.Station
                        && c.DbItem.Exam == item.Item.Exam))
                {
                    stationWorkerOnExam.IsDeleted = true;
                    stationWorkerOnExam.Exclusion &= ~RBD.Common.Enums.ExclusionType.ParentItemRequired;
                    stationWorkerOnExam.Exclusion |= RBD.Common.Enums.ExclusionType.CustomExclusion;
                    DataSourceRefreshers.RefreshActions.MarkDeletedByParent(stationWorkerOnExam,
                        "Назначение ППЭ на экзамен (БД)", RBD.Common.Enums.DeletionType.DeletionByRelation);
                }
            }

            // A second pass handles deleted worker-on-station assignments. Here worker-on-exam
            // records are matched by their database station and station worker instead of by exam.
            foreach (var item in DataSourceManager.DataSource.StationWorkerOnStation
                .Where(c =>
                    c.ReadyToImport
                    && c.IsDeleted
                    && !c.IsExcluded))
            {
                foreach (var stationWorkerOnExam in DataSourceManager.DataSource.StationWorkerOnExam
                    .Where(c =>
                        !c.ReadyToImport
                        && c.ReadyToExclude
                        && c.IsChanged
                        && c.DbItem != null
                        && c.Item.Station != c.DbItem.Station
                        && c.DbItem.Station == item.Item.Station
                        && c.DbItem.StationWorker == item.Item.StationWorker))
                {
                    stationWorkerOnExam.IsDeleted = true;
                    stationWorkerOnExam.Exclusion &= ~RBD.Common.Enums.ExclusionType.ParentItemRequired;
                    stationWorkerOnExam.Exclusion |= RBD.Common.Enums.ExclusionType.CustomExclusion;
                    DataSourceRefreshers.RefreshActions.MarkDeletedByParent(stationWorkerOnExam,
                        "Назначение работника в ППЭ (БД)",
                        RBD.Common.Enums.DeletionType.DeletionByRelation);
                }
            }
        }

        /// <summary>
        /// Исполняет команды
        /// </summary>
        public override void Execute()
        {
            // Sources that failed validation are skipped entirely, including the lock separation
            // at the end.
            foreach (var dataSource in DataSourceManager.DeserializedSources.Where(c => c.IsValid))
            {
                // The shared station-worker-on-station refresher is prepared once for every valid
                // source, before its assignments are checked.
                DataSourceManager.Refreshers.StationWorkerOnStation.PrepareToImport();
                // Only auto-appointed assignments that are not permanently deleted are checked.
                // Manual assignments stay visible even when they have no planning.
                foreach (var se in dataSource.Data.StationsExams
                    .Where(c => c.Item.IsAutoAppoint && !c.IsDeletedPermanently))
                {
                    // Counts participants that are ready to import and linked to this assignment
                    // through StationExamDto.
                    var participantsCount = dataSource
                        .Data
                        .ParticipantsExamsOnStation
                        .Where(c => c.ReadyToImport && c.Item.StationExamDto.Equals(se))
                        .Count();

                    // Any importable child keeps the assignment visible. The checks run in the
                    // order participants, places, verbal places, auditoriums, workers, and the
                    // loop stops at the first nonzero count.
                    if (participantsCount > 0)
                        continue;

                    var participantsPlacesCount = dataSource
                        .Data
                        .ParticipantsExamPlacesOnStation
                        .Where(c => c.ReadyToImport && c.Item.StationExamDto.Equals(se))
                        .Count();

                    if (participantsPlacesCount > 0)
                        continue;

                    var participantsVerbalPalcesCount = dataSource
                        .Data
                        .ParticipantsVerbalExamPlacesOnStation
                        .Where(c => c.ReadyToImport && c.Item.StationExamDto.Equals(se))
                        .Count();

                    if (participantsVerbalPalcesCount > 0)
                        continue;

                    var stationExamAuditory = dataSource
                        .Data
                        .StationExamAuditory
                        .Where(c => c.ReadyToImport && c.Item.StationExamDto.Equals(se))
                        .Count();

                    if (stationExamAuditory > 0)
                        continue;

                    var workers = dataSource
                        .Data
                        .StationWorkerOnExam
                        .Where(c => c.ReadyToImport && c.Item.StationExamDto.Equals(se))
                        .Count();

                    if (workers > 0)
                        continue;

                    // This line is reached only when all five counts are zero. The assignment is
                    // hidden and given an explanatory message instead of being dropped.
                    se.IsHidden = true;
                    se.AddInfo("Все планирование по данному назначению ППЭ на экзамен было исключено");
                }

                // For a PKKKO sender the planning is left unsplit.
                if (WizardSettings.Sender != ImportSenderType.PKKKO)
                    DataSourceFilters.SeparatePlanningByLocks(dataSource.Data);
            }
        }
    }
}
