/*
 * Filters import entities by an ImportObjectCategory and pulls related records that are missing
 * from an ImportDataSource out of the database. GetItems holds the flag checks that every entity
 * kind shares. The school, participant, station, station worker and expert variants first handle
 * their own categories, each also requiring ReadyToProcess, and otherwise fall back to GetItems.
 * Two reflection helpers read a property by its name. The three FromDb extensions share one order
 * of steps: collect the DTOs already in the source, query the database by ids, append only the new
 * DTOs as import entities, then run the matching linker on just those.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Linkers.Domain;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.DataSource.Helpers
{
    public static class DataSourceHelper
    {
        /// <summary>
        /// The parent id of schools outside the tree of governing bodies (a school with no MOYO,
        /// as schools entered by hand are): such schools are grouped by their duplicate group.
        /// </summary>
        public static readonly Guid MassiveId = Guid.Empty;

        #region methods

        /// <summary>
        /// Returns deferred LINQ queries, so the flags are read when the result is enumerated, not
        /// when this method is called; changing flags in between changes what the caller sees.
        /// </summary>
        public static IEnumerable<TItems> GetItems<TItems>(IEnumerable<TItems> items, ImportObjectCategory category)
            where TItems : IImportEntity
        {
            switch (category)
            {
                // Count applies no filter and returns the same sequence that was passed in.
                case ImportObjectCategory.Count:
                    return items;
                case ImportObjectCategory.New:
                    return items.Where(c => c.IsNew);
                case ImportObjectCategory.Deleted:
                    return items.Where(c => c.IsDeleted);
                case ImportObjectCategory.Changed:
                    return items.Where(c => c.IsChanged);
                case ImportObjectCategory.Broken:
                    return items.Where(c => c.IsAnyBroken);
                case ImportObjectCategory.Format:
                    return items.Where(c => c.IsCryticalFormat);
                case ImportObjectCategory.Obsolete:
                    return items.Where(c => c.IsObsolete);
                case ImportObjectCategory.CodeChanged:
                    return items.Where(c => c.IsCodeChanged);
                case ImportObjectCategory.CodeNonUnique:
                    return items.Where(c => c.IsCodeNonUnique);
                case ImportObjectCategory.DbEqualented:
                    return items.Where(c => c.DbEqualented);
                case ImportObjectCategory.Excluded:
                    return items.Where(c => c.IsAnyExcluded);
                case ImportObjectCategory.CryticalPlanningChanges:
                    return items.Where(c => c.CryticalPlanningChanges);
            }
            // Any category not listed above yields null rather than an empty sequence, so callers
            // must check for null before enumerating.
            return null;
        }

        /// <summary>
        /// Categories specific to schools are matched first and always include the ReadyToProcess
        /// check; every other category goes through GetItems.
        /// </summary>
        public static IEnumerable<TItems> GetSchoolItems<TItems>(IEnumerable<TItems> items,
                                                                 ImportObjectCategory category)
            where TItems : ImportSchoolEntity
        {
            switch (category)
            {
                case ImportObjectCategory.DeletedOYWithParticipants:
                    return items.Where(c => c.ReadyToProcess && c.DeletedOYWithParticipants);
                case ImportObjectCategory.DeletedOYWithPlanning:
                    return items.Where(c => c.ReadyToProcess && c.DeletedOYWithPlanning);
                case ImportObjectCategory.DeletedOYWithSbor:
                    return items.Where(c => c.ReadyToProcess && c.DeletedOYWithSbor);
                default:
                    // If GetItems returns null for an unlisted category, the Where call below
                    // receives null and throws ArgumentNullException.
                    items = GetItems(items, category);
                    // Excluded and Broken deliberately keep items that are not ready. For example,
                    // an item with IsAnyBroken true and ReadyToProcess false is returned for
                    // Broken but dropped for New, even when its IsNew is true.
                    if (category != ImportObjectCategory.Excluded && category != ImportObjectCategory.Broken)
                        items = items.Where(c => c.ReadyToProcess);
                    return items;
            }
        }

        /// <summary>
        /// Same shape as GetSchoolItems, with categories specific to participants.
        /// </summary>
        public static IEnumerable<TItems> GetParticipantsItems<TItems>(IEnumerable<TItems> items,
                                                                     ImportObjectCategory category)
            where TItems : ImportParticipantEntity
        {
            switch (category)
            {
                case ImportObjectCategory.ParticipantWithDeletedExams:
                    return items.Where(c => c.ReadyToProcess && c.ParticipantWithDeletedExams);
                case ImportObjectCategory.ParticipantWithoutExams:
                    return items.Where(c => c.ReadyToProcess && c.ParticipantWithoutExams);
                case ImportObjectCategory.ParticipantPersonalDataChanged:
                    return items.Where(c => c.ReadyToProcess && c.ParticipantPersonalDataChanged);
                case ImportObjectCategory.RegistrationCancellation:
                    return items.Where(c => c.ReadyToProcess && c.RegistrationCancellation);
                default:
                    items = GetItems(items, category);
                    if (category != ImportObjectCategory.Excluded && category != ImportObjectCategory.Broken)
                        items = items.Where(c => c.ReadyToProcess);
                    return items;
            }
        }

        /// <summary>
        /// Same shape as GetSchoolItems, with categories specific to stations and their
        /// auditoriums.
        /// </summary>
        public static IEnumerable<TItems> GetStationsItems<TItems>(IEnumerable<TItems> items,
                                                                 ImportObjectCategory category)
            where TItems : ImportStationEntity
        {
            switch (category)
            {
                case ImportObjectCategory.WithIncorrectedAuditoriums:
                    return items.Where(c => c.ReadyToProcess && c.WithIncorrectedAuditoriums);
                case ImportObjectCategory.PPEWithoutAuditoriums:
                    return items.Where(c => c.ReadyToProcess && c.PPEWithoutAuditoriums);
                case ImportObjectCategory.PPEWithDeletedAuditoriums:
                    return items.Where(c => c.ReadyToProcess && c.PPEWithDeletedAuditoriums);
                default:
                    items = GetItems(items, category);
                    if (category != ImportObjectCategory.Excluded && category != ImportObjectCategory.Broken)
                        items = items.Where(c => c.ReadyToProcess);
                    return items;
            }
        }

        /// <summary>
        /// Same shape as GetSchoolItems, with categories specific to station workers.
        /// </summary>
        public static IEnumerable<TItems> GetStationWorkersItems<TItems>(IEnumerable<TItems> items,
                                                                     ImportObjectCategory category)
            where TItems : ImportStationWorkerEntity
        {
            switch (category)
            {
                case ImportObjectCategory.WorkerWithoutSpec:
                    return items.Where(c => c.ReadyToProcess && c.WorkerWithoutSpec);
                case ImportObjectCategory.WorkerWithChangedPersData:
                    return items.Where(c => c.ReadyToProcess && c.WorkerWithChangedPersData);
                case ImportObjectCategory.DeletedPlannedInPPE:
                    return items.Where(c => c.ReadyToProcess && c.DeletedPlannedInPPE);
                default:
                    items = GetItems(items, category);
                    if (category != ImportObjectCategory.Excluded && category != ImportObjectCategory.Broken)
                        items = items.Where(c => c.ReadyToProcess);
                    return items;
            }
        }

        /// <summary>
        /// Same shape as GetSchoolItems, with categories specific to experts; only two of its own
        /// categories are handled before the fallback.
        /// </summary>
        public static IEnumerable<TItems> GetExpertsItems<TItems>(IEnumerable<TItems> items,
                                                                     ImportObjectCategory category)
            where TItems : ImportExpertEntity
        {
            switch (category)
            {
                case ImportObjectCategory.ExpertWithoutSpec:
                    return items.Where(c => c.ReadyToProcess && c.ExpertWithoutSpec);
                case ImportObjectCategory.ExpertWithChangedPersData:
                    return items.Where(c => c.ReadyToProcess && c.ExpertWithChangedPersData);
                default:
                    items = GetItems(items, category);
                    if (category != ImportObjectCategory.Excluded && category != ImportObjectCategory.Broken)
                        items = items.Where(c => c.ReadyToProcess);
                    return items;
            }
        }

        /// <summary>
        /// Lets a caller choose an entity collection of the data source by a property name held as
        /// a string.
        /// </summary>
        public static IEnumerable<IImportEntity> GetCollectionByPropertyName(ImportDataSource dataSource, string propertyName)
        {
            // Finds only public instance properties declared on or inherited by ImportDataSource;
            // for an unknown name prop is null and the next line throws NullReferenceException.
            var prop = typeof (ImportDataSource).GetProperty(propertyName);
            // The value is cast to non-generic ICollection, so the property must hold a
            // collection. OfType silently skips elements that are not IImportEntity, as well as
            // null elements.
            return ((ICollection)prop.GetValue(dataSource, null)).OfType<IImportEntity>();
        }

        /// <summary>
        /// Extension on any object, but the property is looked up on the type passed in, not on
        /// source.GetType(), so source must be an instance of that type.
        /// </summary>
        public static TReturn GetProperty<TReturn>(this object source, Type type, string propertyName)
        {
            PropertyInfo prop = type.GetProperty(propertyName);
            // For value types the unboxing cast needs TReturn to be the exact property type;
            // reading an int property as long throws InvalidCastException.
            return (TReturn)prop.GetValue(source, null);
        }

        /// <summary>
        /// Получает из БД и связывает с источником те места, которых в источнике еще нет, по переданным аудиториям. 
        /// </summary>
        public static void GetPlacesByAuditoriumsFromDb(this ImportDataSource source, IEnumerable<Guid> auditoriumsIds)
        {
            // Deduplication in both sets relies on the equality that PlacesDto defines, so two
            // DTOs count as the same place only when their Equals and GetHashCode agree.
            var places = new HashSet<PlacesDto>();
            var placesInDb = new HashSet<PlacesDto>();
            places.UnionWith(source.Places.Select(c => c.Item));
            placesInDb.UnionWith(
                new PlacesDtoQuery().FindAll(auditoriumsIds, FindType.ByAuditorium).Where(c => !places.Contains(c)));
            // The new places are appended before linking, so the linker can find them in
            // source.Places. A second call with the same ids adds nothing, because they are now
            // already present.
            source.Places.AddRange(placesInDb.ToImportEntity<PlacesDto, ImportEntity<PlacesDto>>());
            // When nothing new was found, no linker is created.
            if (placesInDb.Count > 0)
            {
                // Only the entries just added are linked, picked out by matching their Item
                // against placesInDb; places that were already in the source are not linked again.
                new PlacesLinker(source, ImportGroup.Установочные_данные, false).Link(source.Places.Where(c => placesInDb.Contains(c.Item)).ToList(), false);
            }
        }

        /// <summary>
        /// Получает из БД и связывает с источником те сопоставления экзамену для участников, которых в источнике еще нет по переданному источнику. 
        /// </summary>
        public static void GetPEByParticipantsFromDb(this ImportDataSource source, IEnumerable<Guid> participantsIds)
        {
            var pe = new HashSet<ParticipantsExamsDto>();
            var peInDb = new HashSet<ParticipantsExamsDto>();
            // Snapshot of the participant exam DTOs already in the source, used to exclude them
            // from the database result.
            pe.UnionWith(source.ParticipantsExams.Select(c => c.Item));
            // Same pattern as the places lookup, with candidates taken from the database by
            // participant ids.
            peInDb.UnionWith(RbdParticipantsExams.FindDtoAllByParticipants(participantsIds).Where(c => !pe.Contains(c)));
            source.ParticipantsExams.AddRange(peInDb.ToImportEntity<ParticipantsExamsDto, ImportEntity<ParticipantsExamsDto>>());
            if (peInDb.Count > 0)
            {
                // Links only the newly appended participant exam entries, under the
                // Сбор_сведений_об_участниках_и_экспертах group.
                new ParticipantsExamsLinker(source,
                                            ImportGroup.Сбор_сведений_об_участниках_и_экспертах,
                                            false).Link(source.ParticipantsExams.Where(c => peInDb.Contains(c.Item)).ToList(), false);
            }

        }

        /// <summary>
        /// Получает из БД и связывает с источником те сопоставления экзамену для экспертов, которых в источнике еще нет по переданному источнику. 
        /// </summary>
        public static void GetEEByExpertsFromDb(this ImportDataSource source, IEnumerable<Guid> expertsIds)
        {
            var ee = new HashSet<ExpertsExamsDto>();
            var eeInDb = new HashSet<ExpertsExamsDto>();
            // Snapshot of the expert exam DTOs already in the source.
            ee.UnionWith(source.ExpertsExams.Select(c => c.Item));
            // Database rows for the given experts, minus those already in the source; the HashSet
            // drops repeats.
            eeInDb.UnionWith(RbdExpertsExams.FindDtoAllByExperts(expertsIds)
                .Where(c => !ee.Contains(c)));
            source.ExpertsExams.AddRange(eeInDb.ToImportEntity<ExpertsExamsDto, ImportEntity<ExpertsExamsDto>>());
            if (eeInDb.Count > 0)
            {
                // Links only the newly appended expert exam entries, under the same group used for
                // participant exams.
                new ExpertsExamsLinker(source,
                                       ImportGroup.Сбор_сведений_об_участниках_и_экспертах,
                                       false).Link(source.ExpertsExams.Where(c => eeInDb.Contains(c.Item)).ToList(), false);
            }

        }

        #endregion methods
    }
}
