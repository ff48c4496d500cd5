/*
 * Runs the import checks for exam points (stations) in the shared DataSourceManager.DataSource and
 * records results as flags, warnings and info messages on each station entity. Check is the entry
 * point: it validates stations and checks them for duplicates, changes and code changes, then
 * derives flags from the Auditoriums and StationsExams collections, applies date-lock blocking,
 * and finally applies locks. Blocking a station also excludes every linked exam, auditorium,
 * worker and participant record from the import. UnCheckDeletedAuditoriums reverses
 * CheckDeletedAuditoriums for stations that no longer have any deleted auditoriums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    public class StationsFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            // Hidden, permanently deleted and Aist-sourced stations are left out before Validate,
            // and only this filtered set goes on to the change, obsolete and code-change checks.
            var stations = DataSourceManager.DataSource.Stations
                .Where(c => !c.IsHidden
                            && !c.IsDeletedPermanently
                            && c.ImportSource.SourceType != SourceType.Aist)
                .Validate();

            // Unlike the checks on the filtered set, the duplicate check runs over the whole
            // Stations collection, including hidden and Aist-sourced entries.
            DataSourceManager.DataSource.Stations
                .CheckDuplicates();
                
            
            // Change, obsolete and code-change checks are skipped for VALNOREN portal imports; the
            // duplicate check above still runs for every sender.
            if (WizardSettings.Sender != ImportSenderType.VALNORENPortal)
            {
                stations.CheckChanged();
                stations.CheckObsolete();
                stations.CheckCodeChanged();
            }

            // These four checks run for every sender and read the auditorium and exam-planning
            // collections, so those collections must already be loaded into the data source.
            CheckDeletedAuditoriums();
            CheckWithoutAuditoriums();
            CheckIncorrectedAuditoriums();
            CheckCryticalPlanningChanges();
            
            // Date-lock blocking runs only when the key is a Valnoren key and a date lock is
            // active for the Station object type.
            if (Key.IsValnoren && DatLockDates.IsDateLock(ObjectTypeCode.Station))
            {
                CheckBlockedByDate();
            }

            
            // Locks are applied last, after every warning and block flag has been set, and not for
            // commercial or VALNOREN portal imports.
            if (WizardSettings.Sender != ImportSenderType.Commercial
                && WizardSettings.Sender != ImportSenderType.VALNORENPortal)
            {
                LocksCorrector.ApplyStationsLocks(DataSourceManager.DataSource);
            }

        }

        /// <summary>
        /// Удалены аудитории, но пункты приема не удален.
        /// </summary>
        public static void CheckDeletedAuditoriums()
        {
            // Each auditorium-based check works only on stations that pass IsNotBrokenHidden and
            // are not permanently deleted.
            var listPPE = DataSourceManager.DataSource.Stations
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
            var delIds = new HashSet<Guid>();
            // Holds the station ids referenced by deleted auditoriums that are ready to process,
            // so that each station needs only a set lookup.
            delIds.UnionWith(DataSourceManager.DataSource.Auditoriums
                .Where(c => c.ReadyToProcess && c.IsDeleted)
                .Select(c => c.Item.Station)
                .Distinct());

            var withDeleted = listPPE.Where(c => delIds.Contains(c.DtoId));
            foreach (var station in withDeleted)
            {
                station.PPEWithDeletedAuditoriums = true;
                station.AddWarning("ППЭ с удаленными аудиториями", false);
            }
        }

        /// <summary>
        /// Снимает признак "У ППЭ есть удаленные аудитории" и информарование у Пунктов проведения экзаменов 
        ///  при условии, что в ЭО нет удалений по этому ППЭ.
        /// </summary>
        public static void UnCheckDeletedAuditoriums()
        {
            var listPPE = DataSourceManager.DataSource.Stations
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
            var delIds = new HashSet<Guid>();
            delIds.UnionWith(DataSourceManager.DataSource.Auditoriums
                .Where(c => c.ReadyToProcess && c.IsDeleted)
                .Select(c => c.Item.Station)
                .Distinct());

            // This is the inverse of CheckDeletedAuditoriums. A station is cleared only if it
            // currently carries the flag and no deleted auditorium points to it. For example, if
            // its one deleted auditorium is restored, the id leaves delIds and the flag is reset.
            var withDeleted = listPPE.Where(c => !delIds.Contains(c.DtoId) && c.PPEWithDeletedAuditoriums);
            foreach (var station in withDeleted)
            {
                station.PPEWithDeletedAuditoriums = false;
                station.RemoveInfo("ППЭ с удаленными аудиториями");
            }
        }


        /// <summary>
        /// У ППЭ нет ни одной аудитории.
        /// </summary>
        public static void CheckWithoutAuditoriums()
        {
            // Only stations imported from a Skan source are checked for missing auditoriums.
            var listPPE = DataSourceManager.DataSource.Stations
                .Where(x => x.ImportSource.SourceType == SourceType.Skan)
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
            var stationsIds = new HashSet<Guid>();
            // Every auditorium counts here, whatever its deleted, hidden or ready state. A station
            // whose only auditorium is deleted is therefore not reported as having no auditoriums.
            stationsIds.UnionWith(DataSourceManager.DataSource.Auditoriums
                .Select(c => c.Item.Station)
                .Distinct());
            var withoutAud = listPPE.Where(c => !stationsIds.Contains(c.DtoId));
            foreach (var station in withoutAud)
            {
                station.PPEWithoutAuditoriums = true;
                station.AddWarning("ППЭ без аудиторий", false);
            }
        }

        /// <summary>
        /// У ППЭ есть некорректные аудитории.
        /// </summary>
        public static void CheckIncorrectedAuditoriums()
        {
            var listPPE = DataSourceManager.DataSource.Stations
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
            var incorrIds = new HashSet<Guid>();
            // An auditorium counts as incorrect only if it is broken but neither deleted nor
            // hidden.
            incorrIds.UnionWith(DataSourceManager.DataSource.Auditoriums
                .Where(c => c.IsBroken && !c.IsDeleted && !c.IsHidden)
                .Select(c => c.Item.Station)
                .Distinct());
            var withIncorreced = listPPE.Where(c => incorrIds.Contains(c.DtoId));
            foreach (var station in withIncorreced)
            {
                station.WithIncorrectedAuditoriums = true;
                station.AddWarning("ППЭ с некорректными аудиториями", false);
            }
        }

        /// <summary>
        /// Удаляемые ППЭ, на которые есть планирование экзаменов.
        /// </summary>
        public static void CheckCryticalPlanningChanges()
        {
            var listPPE = DataSourceManager.DataSource.Stations
                .Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently);
            var deletedStationsIds = new HashSet<Guid>();
            // Collects the ids of stations in the filtered list that are deleted in this import
            // and ready to process.
            deletedStationsIds.UnionWith(listPPE.Where(c => c.ReadyToProcess && c.IsDeleted).Select(c => c.DtoId));

            var deletedWithPlanning = new HashSet<Guid>();
            // Keeps only those deleted stations that still have a ready-to-process exam planning
            // record pointing at them.
            deletedWithPlanning.UnionWith(DataSourceManager.DataSource.StationsExams
                .Where(c => c.ReadyToProcess && deletedStationsIds.Contains(c.Item.Station))
                .Select(c => c.Item.Station));

            // This loop covers all stations that are not permanently deleted, but the ids can only
            // come from the filtered list above. A match is reported as info, not as a warning.
            foreach (var station in DataSourceManager.DataSource.Stations.Where(c => deletedWithPlanning.Contains(c.DtoId) && !c.IsDeletedPermanently))
            {
                station.CryticalPlanningChanges = true;
                station.AddInfo("Удалены с планированием");
            }
        }
        
        /// <summary>
        /// Проставляет признак удалениия для станции
        /// </summary>
        public static void CheckBlockedByDate()
        {
            // The list is materialized first because MarkStationBlockedByDate changes the stations
            // and related collections while the loop runs.
            var stations = DataSourceManager.DataSource.Stations.Where(c => c.IsNotBrokenHidden && !c.IsDeletedPermanently).ToArray();
            foreach (var station in stations)
            {
                // A station that is new in this import is always blocked while the date lock is
                // active.
                if (station.IsNew)
                {
                    MarkStationBlockedByDate(station);
                }

                // An existing station is blocked when the incoming item is not deleted but the
                // database copy was blocked by date or deleted. For example, a station deleted in
                // the database that reappears in the import is blocked rather than restored.
                if (station.DbItem != null)
                {
                    if (!station.Item.IsDeleted)
                    {
                        if (station.DbItem.DeleteType == DeleteType.BlockedByDate || station.DbItem.IsDeleted)
                        {
                            MarkStationBlockedByDate(station);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the blocking flags on the station, then excludes from the import every record in
        /// the five linked collections whose Station equals this station's DtoId.
        /// </summary>
        private static void MarkStationBlockedByDate(ImportStationEntity station)
        {
            // The delete type is set on the incoming Item, so the station is carried as blocked by
            // date rather than as a normal record.
            station.Item.DeleteType = DeleteType.BlockedByDate;
            station.BlockedByDate = true;
            // A blocked station is also marked with CryticalPlanningChanges, the same flag that
            // CheckCryticalPlanningChanges sets for deleted stations that still have planning.
            station.CryticalPlanningChanges = true;
            station.AddInfo("Заблокирован по срокам внесения");

            // Each query is copied to an array before ForEach, so the collection is not enumerated
            // while MarkExcludedFromImport changes its items.
            var examsStations= DataSourceManager.DataSource.StationsExams.Where(x => x.Item.Station == station.DtoId).ToArray();
            examsStations.ForEach(x => RefreshActions.MarkExcludedFromImport(x, "Связано с заблокированным ППЭ по срокам внесения"));

            var auds = DataSourceManager.DataSource.StationExamAuditory.Where(x => x.Item.Station == station.DtoId).ToArray();
            auds.ForEach(x => RefreshActions.MarkExcludedFromImport(x, "Связано с заблокированным ППЭ по срокам внесения"));

            var stationWorkerOnStation = DataSourceManager.DataSource.StationWorkerOnStation.Where(x => x.Item.Station == station.DtoId).ToArray();
            stationWorkerOnStation.ForEach(x => RefreshActions.MarkExcludedFromImport(x, "Связано с заблокированным ППЭ по срокам внесения"));

            var stationWorkerOnExam = DataSourceManager.DataSource.StationWorkerOnExam.Where(x => x.Item.Station == station.DtoId).ToArray();
            stationWorkerOnExam.ForEach(x => RefreshActions.MarkExcludedFromImport(x, "Связано с заблокированным ППЭ по срокам внесения"));

            var parts = DataSourceManager.DataSource.ParticipantsExamsOnStation.Where(x => x.Item.Station == station.DtoId).ToArray();
            parts.ForEach(x => RefreshActions.MarkExcludedFromImport(x, "Связано с заблокированным ППЭ по срокам внесения"));
        }

        /// <summary>
        /// The count in the display name covers all stations in the data source, including hidden
        /// and permanently deleted ones.
        /// </summary>
        public override string Name => $"ППЭ (Кол-во: {DataSourceManager.DataSource.Stations.Count})";
    }
}
