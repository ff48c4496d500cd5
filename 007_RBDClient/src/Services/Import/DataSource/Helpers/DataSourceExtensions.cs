/*
 * Extension helpers for the import pipeline. They wrap parsed import data sources into
 * DeserializedData objects and run the dictionary, sbor and planning fill actions on them.
 * Exceptions from those actions are caught and recorded as errors on the DeserializedData rather
 * than propagated, so a caller can process each source and inspect errors afterwards. Other
 * helpers deduplicate dictionary records by key and flag conflicting seat assignments inside one
 * source; flagged records are marked, never removed.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.Actions;

namespace RBD.Client.Services.Import.DataSource.Helpers
{
    public static class DataSourceExtensions
    {
        /// <summary>
        /// Слияние записей справочника временного источника: записи с одинаковым ключом (идентификатором справочника)
        /// считаются одной записью, остаётся первая из них, в прежнем порядке; записи без объекта пропускаются.
        /// </summary>
        public static List<ImportEntity<TDto>> Merge<TDto, TKey>(this List<ImportEntity<TDto>> source, System.Func<TDto, TKey> key)
            where TDto : TORNETOR.Client.Dto.Interfaces.DtoBase
        {
            // Add returns false for a key already present, so the filter keeps only the first
            // record per key; for keys A, B, A the result holds the first two records in that
            // order.
            var seen = new HashSet<TKey>();
            // The filter has a side effect on seen, so ToList must enumerate it exactly once; null
            // records and records without Item are dropped before the key function is called.
            return source
                .Where(c => c != null && c.Item != null && seen.Add(key(c.Item)))
                .ToList();
        }

        public static DeserializedData ToDeserializedSource(this ImportDataSource entity, ImportSourceFile source)
        {
            // A null source yields null rather than an empty wrapper, so callers of this overload
            // must check the result.
            return (entity == null) ? null :
                new DeserializedData(entity, source);
        }

        public static List<DeserializedData> ToDeserializedSource(
            this IEnumerable<ImportDataSource> entities, ImportSourceFile source)
        {
            // A null sequence gives an empty list, but a null element inside the sequence becomes
            // a null entry through the single-item overload.
            return (entities == null) ? new List<DeserializedData>() : entities.Select(c => c.ToDeserializedSource(source)).ToList();
        }

        public static void FillDictionaryData(this DeserializedData deserialized, ExportDataDictionaryEntity dictionary)
        {
           
            try
            {
                // Any exception from the action is recorded on the same object with the source
                // name, so a failure leaves the dictionaries partly filled rather than aborting
                // the whole import.
                new FillDictionaryData(deserialized, dictionary).ExecuteAll();
            }
            catch (System.Exception exc)
            {
                deserialized.AddError($"Произошла ошибка при попытке разбора десериализованных справочников. Источник - {deserialized.Source.Name}", exc);
            }
        }

        public static void FillSborData(this DeserializedData deserialized, ExportDataObjectEntity sbor)
        {
           
            try
            {
                new FillSborData(deserialized, sbor).ExecuteAll();
                // These unions run only after ExecuteAll succeeds; if it throws, none of the sbor
                // identifier sets are merged into the accumulated data.
                deserialized.Data.SchoolsIds.UnionWith(sbor.SchoolsIds);
                deserialized.Data.ParticipantsIds.UnionWith(sbor.ParticipantsIds);
                deserialized.Data.StationsIds.UnionWith(sbor.StationsIds);
                deserialized.Data.StationWorkersIds.UnionWith(sbor.StationWorkersIds);
                deserialized.Data.ExpertsIds.UnionWith(sbor.ExpertsIds);
            }
            catch (System.Exception exc)
            {
                deserialized.AddError($"Произошла ошибка при попытке разбора десериализованных данных сбора. Источник - {deserialized.Source.Name}", exc);
            }
        }

        public static void FillPlanningData(this DeserializedData deserialized, PlanningExportDataObjectEntity planning)
        {
         
            try
            {
                // Same catch-and-record pattern as the dictionary and sbor fills, keyed to
                // planning data.
                new FillPlanningData(deserialized, planning).ExecuteAll();
            }
            catch (System.Exception exc)
            {
                deserialized.AddError($"Произошла ошибка при попытке разбора десериализованных данных планирования. Источник - {deserialized.Source.Name}", exc);
            }
        }

        public static void FindLogicalDuplicatesInSource(this ImportDataSource dataSource)
        {
            // First pass: the same participant placed more than once for one exam in one
            // auditorium. Grouping relies on the Tuple type's own equality.
            var duplicates = new HashSet<Tuple<System.Guid, int, global::TORNETOR.Client.Dto.AuditoriumSurrogateKey>>();
            duplicates.UnionWith(dataSource.ParticipantsExamPlacesOnStation.GroupBy(
                c => new Tuple<System.Guid, int, global::TORNETOR.Client.Dto.AuditoriumSurrogateKey> {X1 = c.Item.Participant, X2 = c.Item.Exam, X3 = c.Item.AuditoriumSurrogateKey}).Where(
                g => g.Count() > 1).Select(g => g.Key).Distinct());

            // For each duplicated key the whole list is rescanned in order; the first matching
            // record stays intact and every later one is marked broken, e.g. three matches leave
            // one valid and two broken.
            foreach (var duplicate in duplicates.Distinct())
            {
                var isFirst = false;
                foreach (var element in dataSource.ParticipantsExamPlacesOnStation.Where(
                    c => c.Item.Participant == duplicate.X1 && c.Item.Exam == duplicate.X2 && c.Item.AuditoriumSurrogateKey.Equals(duplicate.X3)))
                {
                    if (!isFirst)
                    {
                        isFirst = true;
                    }
                    else
                    {
                        element.IsBroken = true;
                        element.AddInfo(@"Участник рассажен на несколько разных мест в 1 аудитории");
                    }
                }
            }

            // Second pass: the same participant placed more than once for one exam at one station.
            // It groups over the full list, so records already broken by the first pass still
            // count and may be the one kept.
            var duplicates2 = new HashSet<Tuple<System.Guid, int, System.Guid>>();

            duplicates2.UnionWith(dataSource.ParticipantsExamPlacesOnStation.GroupBy(
                c => new Tuple<System.Guid, int, System.Guid> {X1 = c.Item.Participant, X2 = c.Item.Exam, X3 = c.Item.Station}).Where(
                g => g.Count() > 1).Select(g => g.Key).Distinct());

            foreach (var duplicate in duplicates2.Distinct())
            {
                var isFirst = false;
                foreach (var element in dataSource.ParticipantsExamPlacesOnStation.Where(
                    c => c.Item.Participant == duplicate.X1 && c.Item.Exam == duplicate.X2 && c.Item.Station == duplicate.X3))
                {
                    if (!isFirst)
                    {
                        isFirst = true;
                    }
                    else
                    {
                        element.IsBroken = true;
                        element.AddInfo(@"Участник рассажен несколько раз в 1 ППЭ на 1 экзамен");
                    }
                }
            }

            // Third pass: one seat, given by row, column, exam and auditorium, occupied by more
            // than one record. A record can collect info messages from several passes.
            var duplicates3 = new HashSet<Tuple<int, int, int, global::TORNETOR.Client.Dto.AuditoriumSurrogateKey>>();

            duplicates3.UnionWith(dataSource.ParticipantsExamPlacesOnStation.GroupBy(
                c => new Tuple<int, int, int, global::TORNETOR.Client.Dto.AuditoriumSurrogateKey> {X1 = c.Item.Row, X2 = c.Item.Col, X3 = c.Item.Exam, X4 = c.Item.AuditoriumSurrogateKey}).Where(
                g => g.Count() > 1).Select(g => g.Key).Distinct());

            foreach (var duplicate in duplicates3.Distinct())
            {
                var isFirst = false;
                foreach (var element in dataSource.ParticipantsExamPlacesOnStation.Where(
                    c => c.Item.Row == duplicate.X1 && c.Item.Col == duplicate.X2 && c.Item.Exam == duplicate.X3 && c.Item.AuditoriumSurrogateKey.Equals(duplicate.X4)))
                {
                    if (!isFirst)
                    {
                        isFirst = true;
                    }
                    else
                    {
                        element.IsBroken = true;
                        element.AddInfo(@"На 1 место рассажено несколько человек");
                    }
                }
            }
        }

        public static bool IsCorrectionImport(this ImportDataSource dataSource)
        {
            // True when any of the five identifier sets is non-empty.
            return dataSource.ExpertsIds.Any() || dataSource.ParticipantsIds.Any() || dataSource.SchoolsIds.Any() || dataSource.StationWorkersIds.Any() || dataSource.StationsIds.Any();
        }
    }
}
