/*
 * Checks imported region settings, station exams and auditoriums against the exams returned by
 * GetEgeChemicalExams and against auditoriums flagged IsLab. CheckChangedSettingsValues puts a
 * changed ChemicalLabControl setting back to its database value and excludes those exams from
 * planning when the database already has stations for them. CheckModelFromCsv, for CSV or table
 * imports only, marks station-exam and participant rows broken where the station has no lab
 * auditorium in either the import or the database. ResurrectLabsAuditoriums compares participants
 * per station with lab seats and covers a shortage by re-flagging or undeleting auditoriums, then
 * unhides their dependent rows and reruns corrections. All three read and write the shared
 * DataSourceManager.DataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Extensions;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    /// <summary>
    /// Format checker whose work is spread over three private passes that share the data source and
    /// the GetEgeChemicalExams exam set.
    /// </summary>
    public class RegionSettingsFormatChecker : FormatCheckerBase
    {
        #region Overrided methods

        public override void Check()
        {
        }

        /// <summary>
        /// Picks ready, non-deleted settings that already exist in the database (DbItem not null),
        /// whose SettingName is the ChemicalLabControl field value and whose imported value differs
        /// from the stored one.
        /// </summary>
        private void CheckChangedSettingsValues()
        {
            var changedSettings = DataSourceManager.DataSource.RegionSettings
                .Where(c => c.ReadyToImport && !c.IsDeleted && c.DbItem != null && !string.Equals(c.Item.Value, c.DbItem.Value) &&
                     string.Equals(c.Item.SettingName, RegionSettingType.ChemicalLabControl.GetFieldValue()));

            if (!changedSettings.Any()) return;

            var examChemical = DataSourceManager.DataSource.GetEgeChemicalExams();

            if (!examChemical.Any()) return;

            // Database station-exam records for those exams. The setting may only change while no
            // station in the database holds them.
            var stations = RbdStationsExams.FindDtoAllByExams(examChemical.Select(c => c.Item.ExamGlobalID));

            if (stations.Any())
            {
                // Reverts every changed setting, so the import keeps the database value.
                foreach (var setting in changedSettings)
                    setting.Item.Value = setting.DbItem.Value;

                // Excludes planning for all exams from GetEgeChemicalExams, not only those tied to
                // a changed setting. The message says the exam models in the import and the
                // database do not match.
                DataSourceFilters.MakePlanningExclusionsByExamsIds(DataSourceManager.DataSource,
                    examChemical.Select(c => c.Item.ExamGlobalID), true,
                    "Не совпадают модели проведения экзаменов по Химии в импорте и БД",
                    true);
            }
        }

        private void CheckModelFromCsv()
        {
            // Only file-based imports are checked here; any other sender returns at once.
            if (WizardSettings.Sender != ImportSenderType.CsvFile &&
                WizardSettings.Sender != ImportSenderType.TableFile) return;

            if (!DataSourceManager.DataSource.IsRealRegionExam()) return;

            var examChemical = DataSourceManager.DataSource.GetEgeChemicalExams();

            if (!examChemical.Any()) return;

            // Collects station ids that own at least one lab. The first source is the imported
            // auditoriums that are labs, ready and not deleted.
            var stationsWithLabsIds = new HashSet<Guid>();

            stationsWithLabsIds.UnionWith(DataSourceManager.DataSource.Auditoriums.Where(c => c.Item.IsLab && c.ReadyToImport && !c.IsDeleted)
                .Select(c => c.Item.Station));

            // Keys of every imported auditorium, deleted or not ready included. The database
            // version of these auditoriums is ignored, so the imported state wins.
            var importedAuditoriumsIds = new HashSet<AuditoriumSurrogateKey>();

            importedAuditoriumsIds.UnionWith(DataSourceManager.DataSource.Auditoriums.Select(c => c.Item.AuditoriumSurrogateKey));

            var stationsIds = DataSourceManager.DataSource.Stations.Select(c => c.DtoId);

            // Adds stations from database lab auditoriums that are not deleted, belong to imported
            // stations and are not overridden by an imported row.
            stationsWithLabsIds.UnionWith(new AuditoriumsDtoQuery().FindAll(stationsIds, FindType.ByStationId).Where(c => !stationsWithLabsIds.Contains(c.Station) &&
                                                                                                   !importedAuditoriumsIds.Contains(c.AuditoriumSurrogateKey) &&
                                                                                                   c.IsLab && c.DeleteType == DeleteType.None)
                .Select(c => c.Station));

            var examsIds = examChemical.Select(c => c.Item.ExamGlobalID);

            // Station-exam rows for these exams at stations that have no lab in either source.
            var stationsAsExams = DataSourceManager.DataSource.StationsExams.Where(c => c.ReadyToImport && !c.IsDeleted && examsIds.Contains(c.Item.Exam) &&
                                                                    !stationsWithLabsIds.Contains(c.Item.Station));

            foreach (var stationExam in stationsAsExams)
            {
                // Each such row is marked broken, with a message saying the station's auditorium
                // pool has no lab auditoriums.
                stationExam.IsBroken = true;
                stationExam.AddInfo("В аудиторном фонде ППЭ отсутствуют аудитории-лаборатории");
            }

            // The same rule applies to participant assignments on those stations.
            var participantsExam = DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.ReadyToImport && !c.IsDeleted && examsIds.Contains(c.Item.Exam) &&
                                                    !stationsWithLabsIds.Contains(c.Item.Station));

            foreach (var participantExam in participantsExam)
            {
                participantExam.IsBroken = true;
                participantExam.AddInfo("В аудиторном фонде ППЭ отсутствуют аудитории-лаборатории");
            }
        }

        private void ResurrectLabsAuditoriums()
        {
            if (!DataSourceManager.DataSource.IsRealRegionExam()) return;

            var examChemical = DataSourceManager.DataSource.GetEgeChemicalExams();

            if (!examChemical.Any()) return;

            // Materialized once, because it is searched for every row below.
            var examsIds = examChemical.Select(c => c.Item.ExamGlobalID).ToArray();

            var participantsExams = new HashSet<ParticipantsExamsOnStationDto>();

            // Starts with the imported participant rows for these exams that are ready and not
            // deleted.
            participantsExams.UnionWith(DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(c => c.ReadyToImport && !c.IsDeleted && examsIds.Contains(c.Item.Exam)).Select(c => c.Item));

            // Stations where an imported auditorium lost lab status: it is a lab that is being
            // deleted, or the database had IsLab and the import clears it.
            var stationsIds = DataSourceManager.DataSource.Auditoriums.Where(c => (c.Item.IsLab && c.IsDeleted) ||
                                                                   (c.DbItem != null && c.DbItem.IsLab && !c.Item.IsLab)).Select(c => c.Item.Station).ToArray();

            // Adds the database participant rows for those stations and exams, so participants
            // already stored also count.
            participantsExams.UnionWith(RbdParticipantsExamsOnStation.FindDtoAllByStationsAndExams(stationsIds, examsIds));

            if (!participantsExams.Any()) return;

            var stationsWithChemicalExamsIds = new HashSet<Guid>();

            stationsWithChemicalExamsIds.UnionWith(participantsExams.Select(c => c.Station));

            // The second condition is not limited to stations with participants. The query is lazy
            // and runs again on each pass of the loop at 166: a restored auditorium (IsDeleted
            // false, IsLab true) no longer matches, so it is not picked twice.
            var auditoriumsLabsChanged = DataSourceManager.DataSource.Auditoriums.Where(c => (stationsWithChemicalExamsIds.Contains(c.Item.Station) && c.Item.IsLab && c.IsDeleted) ||
                                                                   (c.DbItem != null && c.DbItem.IsLab && !c.Item.IsLab));      

            if (!auditoriumsLabsChanged.Any()) return;

            var auditoriumsCorrection = new HashSet<AuditoriumSurrogateKey>();

            var stationsWithChangedLabsIds = new HashSet<Guid>();
            stationsWithChangedLabsIds.UnionWith(auditoriumsLabsChanged.Select(c => c.Item.Station));

            // Lab seats needed per station is the largest participant count of any single exam.
            // Example: exam A has 12 and exam B has 20, so 20 are needed.
            var stationsParticipantsCount = participantsExams.Where(c => stationsWithChangedLabsIds.Contains(c.Station)).GroupBy(c => new { c.Station, c.Exam })
                .Select(g => new { StationExam = g.Key, ParticipantsCount = g.Count()})
                .GroupBy(c => c.StationExam.Station)
                .Select(c => new { Station = c.Key, ParticipantsCount = c.Max(x => x.ParticipantsCount) });

            var stationsPlacesCount = new HashSet<AuditoriumsDto>();

            // Seat sources are the imported lab auditoriums that are ready and not deleted, at any
            // station.
            stationsPlacesCount.UnionWith(DataSourceManager.DataSource.Auditoriums
                .Where(c => c.ReadyToImport && !c.IsDeleted && c.Item.IsLab)
                .Select(c => c.Item));

            // Also counts database labs at the affected stations that are not deleted and are not
            // among the changed auditoriums. auditoriumsLabsChanged is evaluated here, before
            // anything is restored.
            stationsPlacesCount.UnionWith(new AuditoriumsDtoQuery().FindAll(stationsWithChangedLabsIds, FindType.ByStationId).Where(c =>
                !auditoriumsLabsChanged.Select(x => x.Item.AuditoriumSurrogateKey).Contains(c.AuditoriumSurrogateKey) &&
                c.IsLab && c.DeleteType == DeleteType.None));

            // Seats per auditorium are PlacesCountFact when positive, otherwise CalcPlacesCount().
            // Restored auditoriums are not in this set, so the loop tracks the shortage itself.
            var stations = stationsPlacesCount.GroupBy(c => new { c.Station })
                .Select(g => new { g.Key.Station, PlacesCount = g.Sum(x => x.PlacesCountFact>0?x.PlacesCountFact:x.CalcPlacesCount()) });

            foreach (var needed in stationsParticipantsCount)
            {
                // Group keys are unique, so there is at most one match. A station with no
                // remaining labs counts as 0 seats.
                var fact = stations.SingleOrDefault(c => c.Station == needed.Station);
                var factPlacesCount = fact != null ? fact.PlacesCount : 0;

                // Example: 20 needed and 14 seats give a shortage of 6. Restoring 4 seats leaves
                // 2, then 5 more leaves -3, and the loop ends.
                var shortage = needed.ParticipantsCount - factPlacesCount;

                if (shortage > 0)
                {
                    while (shortage > 0)
                    {
                        // Auditorium candidates that only lost the flag come first, because true
                        // sorts above false in descending order. Broken or permanently deleted
                        // auditoriums are never restored.
                        var auditoriumToRestore =
                            auditoriumsLabsChanged.Where(c => c.Item.Station == needed.Station && !c.IsAnyBroken && !c.IsDeletedPermanently)
                                .OrderByDescending(c => !c.IsDeleted).FirstOrDefault();
                        if (auditoriumToRestore == null)
                        {
                            // No candidates are left, so any remaining shortage stays uncovered.
                            break;
                        }

                        if (!auditoriumToRestore.IsDeleted)
                        {
                            // The auditorium still exists, so restoring its lab flag is enough.
                            auditoriumToRestore.Item.IsLab = true;
                        }
                        else
                        {
                            // Recorded so that its dependent rows are restored after the loop.
                            auditoriumsCorrection.Add(auditoriumToRestore.Item.AuditoriumSurrogateKey);
                            auditoriumToRestore.AddInfo("Аудитория восстановлена из удаленных");
                            auditoriumToRestore.RemoveInfo("Исключен как существующий и удаленный");
                            auditoriumToRestore.Item.DeleteType = DeleteType.None;
                            auditoriumToRestore.IsDeleted = false;
                            auditoriumToRestore.IsHidden = false;
                            auditoriumToRestore.IsExcluded = false;
                            auditoriumToRestore.Item.IsLab = true;
                            // Runs LocationIsBroken processing down to the leaves and up to the
                            // parents. The predicate limits it to items that are neither broken
                            // nor permanently deleted.
                            auditoriumToRestore.ExcludeLeafs(ExclusionType.LocationIsBroken, String.Empty, false, false,
                                c => !c.IsAnyBroken && !c.IsDeletedPermanently);
                            auditoriumToRestore.ProcessParentsForced(ExclusionType.LocationIsBroken, String.Empty,
                                false, c => !c.IsAnyBroken && !c.IsDeletedPermanently);
                        }
                        // Both paths add a message saying the lab flag cannot be removed while
                        // participants are assigned to the exam at the station.
                        auditoriumToRestore.IsChanged = true;
                        auditoriumToRestore.AddInfo(String.Format("Cнятие признака 'Может использоваться в качестве лаборатории' невозможно. Т.к. в ППЭ распределены участники на экзамен по Химии"));
                        shortage -= auditoriumToRestore.Item.PlacesCountFact > 0 ? auditoriumToRestore.Item.PlacesCountFact : auditoriumToRestore.Item.CalcPlacesCount();
                    }

                }
            }
            if (auditoriumsCorrection.Any())
            {
                var placeTypeName = typeof(AuditoriumsDto).GetDescription();
                // The type description of AuditoriumsDto is passed as the label for every unhide
                // and undelete call below.
                foreach (var place in DataSourceManager.DataSource.Places.Where(c => !c.IsDeletedPermanently && c.IsHidden && auditoriumsCorrection.Contains(c.Item.AuditoriumSurrogateKey)))
                    RefreshActions.UnMarkHidden(place, placeTypeName);

                foreach (var auditoriumsSubject in DataSourceManager.DataSource.AuditoriumsSubjects.Where(c => !c.IsDeletedPermanently && c.IsHidden && auditoriumsCorrection.Contains(c.Item.AuditoriumSurrogateKey)))
                    RefreshActions.UnMarkHidden(auditoriumsSubject, placeTypeName);

                foreach (var stationExamAuditory in DataSourceManager.DataSource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && c.IsHidden && auditoriumsCorrection.Contains(c.Item.AuditoriumSurrogateKey)))
                    RefreshActions.UnMarkHidden(stationExamAuditory, placeTypeName);

                // Worker rows may have no auditorium, so a null key is skipped before the lookup.
                foreach (var stationWorkerOnExam in DataSourceManager.DataSource.StationWorkerOnExam.Where(c => !c.IsDeletedPermanently && c.IsHidden && c.Item.AuditoriumSurrogateKey != null && auditoriumsCorrection.Contains(c.Item.AuditoriumSurrogateKey)))
                    RefreshActions.UnMarkHidden(stationWorkerOnExam, placeTypeName);

                foreach (var participantsExamPlacesOnStation in DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && c.IsHidden && auditoriumsCorrection.Contains(c.Item.AuditoriumSurrogateKey)))
                    RefreshActions.UnMarkHidden(participantsExamPlacesOnStation, placeTypeName);

                // Rows deleted through their auditorium are undeleted, but locked rows are left
                // alone.
                foreach (var auditoriumsSubject in DataSourceManager.DataSource.AuditoriumsSubjects.Where(c => !c.IsDeletedPermanently && !c.IsLocked && c.IsDeletedByAuditorium && auditoriumsCorrection.Contains(c.Item.AuditoriumSurrogateKey)))
                    RefreshActions.UmMarkDeletedByParent(auditoriumsSubject, placeTypeName, DeletionType.ByStationReplaced);

                foreach (var stationExamAuditory in DataSourceManager.DataSource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && !c.IsLocked && c.IsDeletedByAuditorium && auditoriumsCorrection.Contains(c.Item.AuditoriumSurrogateKey)))
                    RefreshActions.UmMarkDeletedByParent(stationExamAuditory, placeTypeName, DeletionType.ByStationReplaced);

                foreach (var participantsExamPlacesOnStation in DataSourceManager.DataSource.ParticipantsExamPlacesOnStation.Where(c => !c.IsDeletedPermanently && !c.IsLocked && c.IsDeletedByAuditorium && auditoriumsCorrection.Contains(c.Item.AuditoriumSurrogateKey)))
                    RefreshActions.UmMarkDeletedByParent(participantsExamPlacesOnStation, placeTypeName, DeletionType.ByStationReplaced);

                // Runs after all restores so that these corrections see the undeleted auditoriums
                // and their rows.
                StationsFormatChecker.UnCheckDeletedAuditoriums();

                AuditoriumsCorrector.CorrectAuditoriums(DataSourceManager.DataSource);

                StationsCorrector.PopulateAuditoriumsAndPlacesInFact(DataSourceManager.DataSource);
            }
            
        }
        #endregion

        #region Overrided properties

        public override string Name
        {
            // The count covers every region setting, whether or not it was filtered by the checks.
            get { return String.Format(@"Схема проведения экзамена по Химии (Кол-во: {0})", DataSourceManager.DataSource.RegionSettings.Count); }
        }
        #endregion
    }
}
