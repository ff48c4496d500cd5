/*
 * Wraps DTOs in import entities and processes lists of those entities during an import. DTOs read
 * from the database become entities tagged with a Db-type source named after the DTO, with IdInDb
 * and DbItem filled in. DTOs from a given import source only get Item and ImportSource. Save hands
 * an executor only the entities that are ready to import and not equal to their database copy, and
 * ExcludeDuplicatesByHash keeps one entity per equal DTO. The string helpers produce counts for
 * display, and the two restore methods re-run leaf exclusion from entities carrying the matching
 * exclusion flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using Castle.ActiveRecord;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Common.Entities.ImportEntities
{
    /// <summary>
    /// Методы расширения для работы с ImportEntity
    /// </summary>
    public static class ImportEntityExtensions
    {
        /// <summary>
        /// Wraps a DTO loaded from the database: the source is a new Db-type ImportSourceFile
        /// labelled with the DTO name plus " из БД", IdInDb takes DtoID, and the same DTO instance
        /// is stored both as Item and as DbItem.
        /// </summary>
        public static TEntity ToImportEntity<TEntityDto, TEntity>(this TEntityDto item)
            where TEntityDto : DtoBase 
            where TEntity : ImportEntity<TEntityDto>, new()
        {
            return new TEntity
            {
                Item = item,
                ImportSource = new ImportSourceFile(Guid.Empty, item.DtoName + " из БД", SourceType.Db),
                IdInDb = item.DtoID,
                DbItem = item
            };
        }

        /// <summary>
        /// Same as the database wrapping above, but the entity also starts with IsDeleted and
        /// IsChanged set to true, so one call yields an entity already flagged as deleted and
        /// changed.
        /// </summary>
        public static TEntity ToAutoDeletedEntity<TEntityDto, TEntity>(this TEntityDto item)
            where TEntityDto : DtoBase
            where TEntity : ImportEntity<TEntityDto>, new()
        {
            return new TEntity
            {
                Item = item,
                ImportSource = new ImportSourceFile(Guid.Empty, item.DtoName + " из БД", SourceType.Db),
                IsDeleted = true,
                IsChanged = true,
                IdInDb = item.DtoID,
                DbItem = item
            };
        }

        /// <summary>
        /// Shorthand for the database wrapping when the entity type is plain ImportEntity of the
        /// DTO type.
        /// </summary>
        public static ImportEntity<TEntityDto> ToImportEntity<TEntityDto>(this TEntityDto item)
            where TEntityDto : DtoBase
        {
            return item.ToImportEntity<TEntityDto, ImportEntity<TEntityDto>>();
        }
        /// <summary>
        /// Wraps each DTO with the database overload in input order; a null sequence gives a new
        /// empty list instead of an exception.
        /// </summary>
        public static List<TEntity> ToImportEntity<TEntityDto, TEntity>(this IEnumerable<TEntityDto> items)
            where TEntityDto : DtoBase 
            where TEntity : ImportEntity<TEntityDto>, new()
        {
            if (items == null)
                return new List<TEntity>();
            return items.Select(c => c.ToImportEntity<TEntityDto, TEntity>()).ToList();
        }
        /// <summary>
        /// Same list conversion for plain ImportEntity; a null sequence also yields an empty list.
        /// </summary>
        public static List<ImportEntity<TEntityDto>> ToImportEntity<TEntityDto>(this IEnumerable<TEntityDto> items)
            where TEntityDto : DtoBase 
        {
            if (items == null)
                return new List<ImportEntity<TEntityDto>>();
            return items.Select(c => c.ToImportEntity<TEntityDto>()).ToList();
        }
        /// <summary>
        /// Wraps a DTO coming from the given import source; unlike the database overloads, IdInDb
        /// and DbItem are not set here.
        /// </summary>
        public static ImportEntity<TEntityDto> ToImportEntity<TEntityDto>(this TEntityDto item, ImportSourceFile importSource)
            where TEntityDto : DtoBase
        {
            return item.ToImportEntity<TEntityDto, ImportEntity<TEntityDto>>(importSource);
        }

        public static List<ImportEntity<TEntityDto>> ToImportEntity<TEntityDto>(this TEntityDto[] items, ImportSourceFile importSource)
            where TEntityDto : DtoBase
        {
            // Return is called with an empty sequence as its fallback, and each DTO is then
            // wrapped with the given import source.
            return items.Return(x => x, Enumerable.Empty<TEntityDto>()).Select(c => c.ToImportEntity(importSource)).ToList();
        }

        /// <summary>
        /// Only Item and ImportSource are assigned, so IdInDb, DbItem and the flags keep whatever
        /// the entity's parameterless constructor gives them.
        /// </summary>
        public static TEntity ToImportEntity<TEntityDto, TEntity>(this TEntityDto item, ImportSourceFile importSource)
            where TEntityDto : DtoBase
            where TEntity : ImportEntity<TEntityDto>, new()
        {
            return new TEntity
            {
                Item = item,
                ImportSource = importSource,
            };
        }
        public static List<ImportEntity<TEntityDto>> ToImportEntity<TEntityDto>(this IEnumerable<TEntityDto> items, ImportSourceFile importSource)
            where TEntityDto : DtoBase 
        {
            // Converting to a List lets the call bind to the List overload below, which holds the
            // null check and the wrapping, rather than back to this one.
            return items.ToList().ToImportEntity(importSource);
        }
        public static List<ImportEntity<TEntityDto>> ToImportEntity<TEntityDto>(this List<TEntityDto> items, ImportSourceFile importSource)
            where TEntityDto : DtoBase 
        {
            if (items == null)
                return new List<ImportEntity<TEntityDto>>();
            return items.Select(c => c.ToImportEntity<TEntityDto, ImportEntity<TEntityDto>>(importSource))
                .ToList();
        }
        public static List<TEntity> ToImportEntity<TEntityDto, TEntity>(this IEnumerable<TEntityDto> items, ImportSourceFile importSource)
            where TEntityDto : DtoBase 
            where TEntity : ImportEntity<TEntityDto>, new()
        {
            // Same hand-off to the List overload as above, for a caller-chosen entity type.
            return items.ToList().ToImportEntity<TEntityDto, TEntity>(importSource);
        }
        public static List<TEntity> ToImportEntity<TEntityDto, TEntity>(this List<TEntityDto> items, ImportSourceFile importSource)
            where TEntityDto : DtoBase 
            where TEntity : ImportEntity<TEntityDto>, new()
        {
            // A null list yields an empty list; otherwise every DTO is wrapped with the same
            // importSource argument.
            if (items == null)
                return new List<TEntity>();
            return items.Select(c => c.ToImportEntity<TEntityDto, TEntity>(importSource))
                .ToList();
        }


        /// <summary>
        /// Passes the executor only the entities with ReadyToImport set and DbEqualented clear; the
        /// filter is a deferred LINQ query, evaluated when PreExecute enumerates it.
        /// </summary>
        public static void Save<T, U>(this IEnumerable<ImportEntity<T>> items, DtoExecuteBase<ImportEntity<T>, U> executer)
            where T : DtoBase
            where U : ActiveRecordBase, new()

        {
            executer.PreExecute(items.Where(c => c.ReadyToImport && !c.DbEqualented));
        }

        /// <summary>
        /// Same filter as above for a derived entity type T, whose DTO type U has to be given
        /// explicitly because it cannot be inferred from the arguments.
        /// </summary>
        public static void Save<T, U, M>(this IEnumerable<T> items, DtoExecuteBase<T, M> executer)
            where T : ImportEntity<U>
            where U : DtoBase
            where M : ActiveRecordBase, new()

        {
            executer.PreExecute(items.Where(c => c.ReadyToImport && !c.DbEqualented));
        }

        // The savers of participants, schools, stations, workers and experts are called as Save(executer):
        // these name the DTO type that cannot be inferred.

        public static void Save<M>(this IEnumerable<ImportParticipantEntity> items, DtoExecuteBase<ImportParticipantEntity, M> executer)
            where M : ActiveRecordBase, new()
        {
            // Fills in the participant DTO type so the three-parameter Save can be called with
            // only the executor.
            items.Save<ImportParticipantEntity, TORNETOR.Client.Dto.ParticipantsDto, M>(executer);
        }

        public static void Save<M>(this IEnumerable<ImportSchoolEntity> items, DtoExecuteBase<ImportSchoolEntity, M> executer)
            where M : ActiveRecordBase, new()
        {
            items.Save<ImportSchoolEntity, TORNETOR.Client.Dto.SchoolsDto, M>(executer);
        }

        public static void Save<M>(this IEnumerable<ImportStationEntity> items, DtoExecuteBase<ImportStationEntity, M> executer)
            where M : ActiveRecordBase, new()
        {
            items.Save<ImportStationEntity, TORNETOR.Client.Dto.StationsDto, M>(executer);
        }

        public static void Save<M>(this IEnumerable<ImportStationWorkerEntity> items, DtoExecuteBase<ImportStationWorkerEntity, M> executer)
            where M : ActiveRecordBase, new()
        {
            items.Save<ImportStationWorkerEntity, TORNETOR.Client.Dto.StationWorkersDto, M>(executer);
        }

        public static void Save<M>(this IEnumerable<ImportExpertEntity> items, DtoExecuteBase<ImportExpertEntity, M> executer)
            where M : ActiveRecordBase, new()
        {
            items.Save<ImportExpertEntity, TORNETOR.Client.Dto.ExpertsDto, M>(executer);
        }



        /// <summary>
        /// Перезаписать ID'шники из БД в ИД всех сущностей
        /// </summary>
        /// <param name="items"></param>
        public static void RefreshDbIds(this IEnumerable<IImportEntity> items)
        {
            // Only entities that are not new, whose IdInDb is not Guid.Empty and differs from
            // DtoId, are touched; for example, DtoId A with IdInDb B ends as B, while new entities
            // keep their DtoId.
            foreach (var item in items.Where(c => !c.IsNew && c.IdInDb != Guid.Empty && c.DtoId != c.IdInDb))
                                    item.DtoId = item.IdInDb;
        }

        /// <summary>
        /// Вернуть строку валидности сущностей вида [Не сломанные(чекнутые, отображаемые в гриде) / Все(буз учета чекнутости)]
        /// </summary>
        /// <typeparam name="TInput"></typeparam>
        /// <param name="items"></param>
        /// <param name="failureValue">Строка при пустом списке</param>
        /// <returns></returns>
        public static string ReturnValidAllString<TInput>(this List<TInput> items, string failureValue = "0 (0)")
        {
            // Example: five entities of which three have IsNotBrokenHidden give "3 (5)"; a null or
            // empty list returns failureValue, "0 (0)" by default. Each element is cast to
            // IImportEntity, so a list of another type throws InvalidCastException.
            if (items == null || items.Count == 0)
                return failureValue;

            var count = items.Count(c => ((IImportEntity) c).IsNotBrokenHidden);
            return string.Format("{0} ({1})", count, items.Count);
        }
        /// <summary>
        /// Вернуть строку чекнутых, не сломанных сущностей вида [Не сломанные(чекнутые, отображаемые в гриде) / Все(буз учета чекнутости)]
        /// </summary>
        /// <typeparam name="TInput"></typeparam>
        /// <param name="items"></param>
        /// <param name="failureValue">Строка при пустом списке</param>
        /// <returns></returns>
        public static string ReturnImportAllString<TInput>(this List<TInput> items, string failureValue)
        {
            if (items == null || items.Count == 0)
                return failureValue;

            // Counts only entities that are both IsNotBrokenHidden and ReadyToImport; with three
            // such out of five the result is "3 (5)". Here failureValue has no default and must be
            // passed.
            var count = items.Count(c => ((IImportEntity) c).IsNotBrokenHidden && ((IImportEntity) c).ReadyToImport);
            return string.Format("{0} ({1})", count, items.Count);
        }

        /// <summary>
        /// Устранение дубликатов в списке по хешу
        /// </summary>
        /// <param name="source">Основной список</param>
        /// <returns></returns>
        // The data source's lists call ExcludeDuplicatesByHash(source) without type arguments: these name them.
        public static List<ImportEntity<TEntityDto>> ExcludeDuplicatesByHash<TEntityDto>(this List<ImportEntity<TEntityDto>> source, ImportDataSource deserialized)
            where TEntityDto : DtoBase
        {
            // Forwards to the two-type-parameter version with the entity type fixed to
            // ImportEntity of the DTO type.
            return source.ExcludeDuplicatesByHash<ImportEntity<TEntityDto>, TEntityDto>(deserialized);
        }

        public static List<ImportParticipantEntity> ExcludeDuplicatesByHash(this List<ImportParticipantEntity> source, ImportDataSource deserialized)
        {
            return source.ExcludeDuplicatesByHash<ImportParticipantEntity, TORNETOR.Client.Dto.ParticipantsDto>(deserialized);
        }

        public static List<ImportStationEntity> ExcludeDuplicatesByHash(this List<ImportStationEntity> source, ImportDataSource deserialized)
        {
            return source.ExcludeDuplicatesByHash<ImportStationEntity, TORNETOR.Client.Dto.StationsDto>(deserialized);
        }

        public static List<ImportSchoolEntity> ExcludeDuplicatesByHash(this List<ImportSchoolEntity> source, ImportDataSource deserialized)
        {
            return source.ExcludeDuplicatesByHash<ImportSchoolEntity, TORNETOR.Client.Dto.SchoolsDto>(deserialized);
        }

        public static List<ImportStationWorkerEntity> ExcludeDuplicatesByHash(this List<ImportStationWorkerEntity> source, ImportDataSource deserialized)
        {
            return source.ExcludeDuplicatesByHash<ImportStationWorkerEntity, TORNETOR.Client.Dto.StationWorkersDto>(deserialized);
        }

        public static List<ImportExpertEntity> ExcludeDuplicatesByHash(this List<ImportExpertEntity> source, ImportDataSource deserialized)
        {
            return source.ExcludeDuplicatesByHash<ImportExpertEntity, TORNETOR.Client.Dto.ExpertsDto>(deserialized);
        }

        public static List<TEntity> ExcludeDuplicatesByHash<TEntity, TEntityDto>(this List<TEntity> source)
            where TEntity : ImportEntity<TEntityDto>
            where TEntityDto : DtoBase
        {
            // Forwards to the full version with a null data source.
            return source.ExcludeDuplicatesByHash<TEntity, TEntityDto>(null);
        }

        /// <summary>
        /// Treats entities as duplicates when their Item DTOs are equal and keeps one per DTO,
        /// preferring an entity whose source is not a file. Example: A from a file and B from the
        /// database both hold DTO X, and C from a file holds Y; X occurs twice, B sorts before A
        /// and is kept, A is removed, and the result is B and C in original order.
        /// </summary>
        public static List<TEntity> ExcludeDuplicatesByHash<TEntity, TEntityDto>(this List<TEntity> source, ImportDataSource deserialized)
            where TEntity : ImportEntity<TEntityDto>
            where TEntityDto : DtoBase
        {
            try
            {
                // Distinct uses the entities' own equality, so the same entity listed twice
                // collapses before DTOs are grouped; only the local variable is reassigned, so the
                // caller's list is left as it was.
                source = source.Distinct().ToList();

                var dictToRemove = new HashSet<TEntity>();
                var isChecked = new HashSet<TEntityDto>();

                // GroupBy and the HashSet rely on the DTO type's Equals and GetHashCode, so DTO
                // equality decides what counts as a duplicate; only DTOs held by more than one
                // entity are collected.
                isChecked.UnionWith(source.GroupBy(c => c.Item).Where(g => g.Count() > 1).Select(g => g.Key).Distinct());

                TEntityDto entityToCheck = default(TEntityDto);

                foreach (var dupl in isChecked.Distinct())
                {
                    var isFirstSaveSwitcher = true;
                    // OrderBy on a bool puts false before true, so entities whose source is not a
                    // file come first; the sort is stable, so entities with the same kind of
                    // source keep their list order.
                    var itemsToPrecessByName = source.Where(c => c.Item.Equals(dupl))
                                                     .OrderBy(c => c.ImportSource.SourceType == SourceType.File);
                    foreach (var c in itemsToPrecessByName)
                    {
                        // The first entity in that order is kept; every later one holding the same
                        // DTO is marked for removal.
                        if (isFirstSaveSwitcher)
                        {
                            isFirstSaveSwitcher = false;
                            entityToCheck = c.Item;
                        }
                        else
                        {
                            dictToRemove.Add(c);
                        }
                    }
                }
                // Except yields the source entities that are not marked, in source order,
                // comparing by the same entity equality that Distinct used above.
                var result = source.Except(source.Where(dictToRemove.Contains)).ToList();
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Восстановить у детей признаки связи исключения с родителем
        /// </summary>
        /// <param name="source"></param>
        public static void RestoreExcludedRelationByTypeAndParent(this IEnumerable<IImportEntity> source)
        {
            // Starts from every entity that is excluded directly, by type or by parent, or that
            // has IsMustBeLoad set; IsMustBeLoad widens this selection but is not part of the
            // predicate passed to ExcludeLeafs.
            var itemList = source.Where(c => c.IsExcluded || c.IsExcludedByType || c.IsExcludedByParent || c.IsMustBeLoad);
            foreach (var item in itemList)
            {
                // Re-runs ExcludeLeafs from each selected entity with the by-type nested exclusion
                // type and its message, passing as predicate the test for direct, by-type or
                // by-parent exclusion.
                item.ExcludeLeafs(ExclusionType.NestedByAutoFilterByType,
                                    "Исключено по типу",
                                    true,
                                    false, c => c.IsExcluded || c.IsExcludedByType || c.IsExcludedByParent);
            }
        }

        /// <summary>
        /// Восстановить у детей признаки связи исключения с родителем
        /// </summary>
        /// <param name="source"></param>
        public static void RestoreExcludedRelationByExams(this IEnumerable<IImportEntity> source)
        {
            // Same restoration for exam-based exclusion: both the selection and the predicate
            // check IsExcluded or IsExcludedByExams.
            var itemList = source.Where(c => c.IsExcluded || c.IsExcludedByExams);
            foreach (var item in itemList)
            {
                // Uses the exam nested exclusion type and message, with the same two boolean
                // arguments as the by-type restoration.
                item.ExcludeLeafs(ExclusionType.NestedByAutoFilterByExam,
                                    "Исключено по экзамену",
                                    true,
                                    false, c => c.IsExcluded || c.IsExcludedByExams);
            }
        }
    }
}
