/*
 * Turns archived log rows into change records for display. Rows are ordered by HistoryDate, and
 * each insert or delete row becomes one record. Each neighbouring pair of rows is then compared
 * for every property that carries a Description attribute, with DiffMethodFactory doing the
 * comparison. Specializations are handled differently: they are collapsed into selected or removed
 * events. Auditorium rows are diffed one auditorium at a time and tagged with their code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RBD.Client.Domain.Logging.Stations;
using RBD.Client.Domain.Logging.Workers;

namespace RBD.Client.Domain.Logging
{
    public static class LogItemExtensiosn
    {
        /// <summary>
        /// The returned list is not in date order. All insert and delete records come first, then
        /// the field changes grouped by property.
        /// </summary>
        public static IList<LogDifferenceItem> ToLogDifferenceItems<T>(this IEnumerable<T> items) where T : BaseLogEntity
        {
            List<LogDifferenceItem> result = new List<LogDifferenceItem>();
            // Comparing neighbours is only meaningful in time order, which is why the rows are
            // sorted first.
            T[] orderedItems = items.OrderBy(x => x.HistoryDate).ToArray();

            //Обрабатываем добавление\удаление
            foreach (var item in orderedItems.Where(x => new[]{"I", "D"}.Contains(x.ActionType)))
            {
                // Every action other than "I" in this filter is "D", so it is recorded as a
                // deletion.
                result.Add(
                    new LogDifferenceItem
                    {
                        HistoryDate = item.HistoryDate,
                        Action = item.ActionType == "I" ? "Создан" : "Удалён",
                        AppLogin = item.AppLogin,
                        ComputerLogin = item.ComputerLogin,
                        ComputerName = item.ComputerName,
                        AppName = item.AppName
                    });
            }

            //Обрабатывем изменения
            PropertyInfo[] properties = typeof(T).GetProperties();
            // Only properties with a Description attribute are compared. That attribute is the
            // only thing that decides which columns show up as changes.
            foreach (PropertyInfo propertyInfo in properties)
            {
                var attrDesc = propertyInfo.GetAttribute<System.ComponentModel.DescriptionAttribute>();
                if (attrDesc == null)
                    continue;

                // With n rows this makes n-1 comparisons per property, so 3 rows give pairs (0,1)
                // and (1,2). No comparisons run for zero or one row, because the upper bound is
                // then 0 or negative.
                for (int i = 0; i < orderedItems.Length - 1; i++)
                {
                    // Insert and delete rows are still part of these pairs, so they are compared
                    // against their neighbours like any other row.
                    var diffItems = DiffMethodFactory<T>.Get(propertyInfo).Diff(orderedItems[i], orderedItems[i + 1]);
                    result.AddRange(diffItems);
                }
            }

            return result;
        }

       /// <summary>
       /// The result is built lazily by yield, so nothing runs until it is enumerated.
       /// </summary>
       public static IEnumerable<LogDifferenceItem> ToLogDifferenceItems(this IEnumerable<SpecializationLogEntity> items)
       {
            // Distinct removes rows that are identical once the subject code is mapped to a
            // specialization name.
            var result1 = items.Select(x => new
            {
                SpecializationName = DatSubjects.Find(x.SubjectCode).SpecializationName,
                x.HistoryDate,
                x.AppLogin,
                x.ActionType,
                x.AppName,
                x.ComputerLogin,
                x.ComputerName
            }).Distinct();

            // The grouping key leaves out ActionType, so each group collects the actions for one
            // specialization at one moment by one user.
            var result2 = result1.GroupBy(x => new
            {
                x.SpecializationName,
                x.HistoryDate,
                x.AppLogin,
                x.AppName,
                x.ComputerLogin,
                x.ComputerName
            });

            foreach (var item in result2)
            {
                //Убираем контролы, где встречаются два события с одной датой
                if (item.Select(x => x.ActionType).Distinct().Count() > 1)
                    continue;

                // At this point the group holds a single action type. Any value other than "I" is
                // shown as a removal.
                var action = item.Select(x => x.ActionType).First();

                yield return
                    new LogDifferenceItem
                    {
                        HistoryDate = item.Key.HistoryDate,
                        AppLogin = item.Key.AppLogin,
                        ComputerLogin = item.Key.ComputerLogin,
                        Action = action == "I" ? "Выбрана" : "Снята",
                        ComputerName = item.Key.ComputerName,
                        AppName = item.Key.AppName,
                        OldValue = action == "I" ? string.Empty : item.Key.SpecializationName,
                        Field = "Специалзация",
                        NewValue = action == "I" ? item.Key.SpecializationName : string.Empty
                    };
            }
       }

       /// <summary>
       /// Rows are grouped by auditorium before diffing, so neighbouring rows are only compared
       /// within the same auditorium.
       /// </summary>
       public static IEnumerable<AuditoriumLogDifferenceItem> ToAuditoriumLogDifferenceItems(this IEnumerable<AuditoriumLogEntity> items)
       {
           foreach (var stationField in items.GroupBy(x=>x.AuditoriumCode))
           {
               foreach (var stationItem in stationField.ToLogDifferenceItems<AuditoriumLogEntity>())
               {
                   yield return
                       new AuditoriumLogDifferenceItem
                           {
                              HistoryDate = stationItem.HistoryDate,
                              AppLogin = stationItem.AppLogin,
                              ComputerName = stationItem.ComputerName,
                              ComputerLogin = stationItem.ComputerLogin,
                              Action = stationItem.Action,
                              AppName = stationItem.AppName,
                              NewValue = stationItem.NewValue,
                              Field = stationItem.Field,
                              OldValue = stationItem.OldValue,
                              AuditoriumCode = stationField.Key
                          };
               }
           }
       }
    }
}
