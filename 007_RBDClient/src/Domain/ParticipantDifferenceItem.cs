/*
 * Builds a per-field change log for one participant by comparing successive snapshots of its data.
 * GetParticipantHistory loads the current participant and its array of history snapshots and
 * passes both to History. History adds a creation entry, then runs the snapshot-to-snapshot
 * GetDifference on each adjacent pair, and finally compares the newest snapshot with the current
 * participant through the second overload. Each GetDifference checks a fixed list of fields and
 * adds one ParticipantDifferenceItem per changed field, with display text for both values and the
 * newer side's UpdateDate as the date. The collected entries are returned back to front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Common.Extensions;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Класс разницы полей участника
    /// </summary>
    public class ParticipantDifferenceItem
    {
        /// <summary>
        /// Дата изменения
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// Действие
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Название поля
        /// </summary>
        public string Field { get; set; }

        /// <summary>
        /// Старое значение
        /// </summary>
        public string OldValue { get; set; }

        /// <summary>
        /// Новое значение
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// Получить различия полей участника
        /// </summary>
        /// <param name="old">Старый участник</param>
        /// <param name="now">Новый участник</param>
        /// <returns>Коллекция различий</returns>
        private static IEnumerable<ParticipantDifferenceItem> GetDifference(RbdParticipantsHistory old, RbdParticipantsHistory now)
        {
            // Starts empty, so two identical snapshots give an empty list. Every check below runs
            // independently, so one pair of snapshots can yield several entries that all share
            // now.UpdateDate as their date.
            List<ParticipantDifferenceItem> history = new List<ParticipantDifferenceItem>();

            // Field names are fixed Russian labels shown to the user, and every ordinary change
            // uses the action "Изменен". The code string itself serves as both the old and new
            // value.
            if (old.ParticipantCode != now.ParticipantCode)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Код",
                        OldValue = old.ParticipantCode,
                        NewValue = now.ParticipantCode,
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // The three name parts are compared one by one, but the entry shows the whole
            // Fio.ToString() text. Fio must be non-null on both snapshots, because dereferencing a
            // null Fio here would throw a NullReferenceException.
            if (old.Fio.Name != now.Fio.Name || old.Fio.SecondName != now.Fio.SecondName || old.Fio.Surname != now.Fio.Surname)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "ФИО",
                        OldValue = old.Fio.ToString(),
                        NewValue = now.Fio.ToString(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // The null-conditional access treats two missing document types as equal. A type that
            // appears, disappears, or changes code counts as a change. The display uses the type
            // name, not the code that was compared.
            if (old.Document.DocumentType?.DocumentTypeCode != now.Document.DocumentType?.DocumentTypeCode)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Тип документа",
                        OldValue = old.Document.DocumentType.With(x => x.DocumentTypeName ?? string.Empty),
                        NewValue = now.Document.DocumentType.With(x => x.DocumentTypeName ?? string.Empty),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // Series and number are checked together, so a change in either one gives a single
            // "Документ" entry with the full Document.ToString() text. For example, series 12 to
            // 34 with the same number gives one entry. Document must be non-null on both sides.
            if (old.Document.DocumentNumber != now.Document.DocumentNumber || now.Document.DocumentSeries != old.Document.DocumentSeries)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Документ",
                        OldValue = old.Document.ToString(),
                        NewValue = now.Document.ToString(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // Enum-style values are shown through their GetDescription text rather than their raw
            // values.
            if (old.Sex != now.Sex)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Пол",
                        OldValue = old.Sex.GetDescription(),
                        NewValue = now.Sex.GetDescription(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.Gia != now.Gia)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Форма ГИА",
                        OldValue = old.Gia.GetDescription(),
                        NewValue = now.Gia.GetDescription(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.GiaAccept != now.GiaAccept)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Результат ГИА",
                        OldValue = old.GiaAccept.GetDescription(),
                        NewValue = now.GiaAccept.GetDescription(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // ToShortDateString and the UpdateDate.ToString() calls format with the current
            // culture, so the stored strings depend on the machine's regional settings.
            if (old.BirthDay != now.BirthDay)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Дата рождения",
                        OldValue = old.BirthDay.ToShortDateString(),
                        NewValue = now.BirthDay.ToShortDateString(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // This entry carries no values. Its action is chosen only by the old value: an old
            // value equal to DeleteType.Delete gives "Удален", and any other old value gives
            // "Восстановлен".
            if (old.DeleteType != now.DeleteType)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Признак удаления",
                        OldValue = string.Empty,
                        NewValue = string.Empty,
                        Action = (old.DeleteType == RBD.Common.Enums.DeleteType.Delete) ? "Удален" : "Восстановлен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.LimitPotencial != now.LimitPotencial)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Ограниченные возможности",
                        OldValue = old.LimitPotencial.GetDescription(),
                        NewValue = now.LimitPotencial.GetDescription(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // FinishRegion, ParticipantCategory, Study and Citizenship are compared with != on the
            // objects themselves. What counts as equal depends on those types' equality.
            // SchoolRegistration and SchoolOutcoming, by contrast, are compared by Id.
            if (old.FinishRegion != now.FinishRegion)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Регион в котором окончил ОО",
                        OldValue = old.FinishRegion.With(x => x.RegionName ?? string.Empty),
                        NewValue = now.FinishRegion.With(x => x.RegionName ?? string.Empty),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.ParticipantCategory != now.ParticipantCategory)
            {
                history.Add(new ParticipantDifferenceItem
                {
                    Field = "Категория участника",
                    OldValue = old.ParticipantCategory.With(x => x.CategoryName ?? string.Empty),
                    NewValue = now.ParticipantCategory.With(x => x.CategoryName ?? string.Empty),
                    Action = "Изменен",
                    Date = now.UpdateDate.ToString()
                });
            }
            // Compared by Id with null-conditional access, so two missing schools are equal and a
            // school added or removed counts as a change. The school name is what gets displayed.
            if (old.SchoolRegistration?.Id != now.SchoolRegistration?.Id)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "ОО",
                        OldValue = old.SchoolRegistration.With(x => x.SchoolName ?? string.Empty),
                        NewValue = now.SchoolRegistration.With(x => x.SchoolName ?? string.Empty),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.SchoolOutcoming?.Id != now.SchoolOutcoming?.Id)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Выпускная ОО",
                        OldValue = old.SchoolOutcoming.With(x => x.SchoolName ?? string.Empty),
                        NewValue = now.SchoolOutcoming.With(x => x.SchoolName ?? string.Empty),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // A missing form of study is shown as an empty string instead of dereferencing null.
            // Citizenship below is handled the same way.
            if (old.Study != now.Study)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Форма обучения",
                        OldValue = old.Study != null ? old.Study.Name : string.Empty,
                        NewValue = now.Study != null ? now.Study.Name : string.Empty,
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.Citizenship != now.Citizenship)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Гражданство",
                        OldValue = old.Citizenship != null ? old.Citizenship.CitizenshipName : string.Empty,
                        NewValue = now.Citizenship != null ? now.Citizenship.CitizenshipName : string.Empty,
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }

            // Returns the list in the order the checks ran. History merges it into its set.
            return history;
        }

        /// <summary>
        /// Получить различия полей участника
        /// </summary>
        /// <param name="old">Старый участник</param>
        /// <param name="now">Новый участник</param>
        /// <returns>Коллекция различий</returns>
        private static IEnumerable<ParticipantDifferenceItem> GetDifference(RbdParticipants now, RbdParticipantsHistory old)
        {
            // Получение различий в ручную
            List<ParticipantDifferenceItem> history = new List<ParticipantDifferenceItem>();

            // Mirrors the snapshot-to-snapshot overload, but its newer side is the live
            // participant and its older side is the latest snapshot. Class is checked only here,
            // so class changes appear only between the last snapshot and the current record. Every
            // entry here is dated with the participant's UpdateDate.
            if (old.PClass != now.PClass)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Класс",
                        OldValue = old.PClass,
                        NewValue = now.PClass,
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.ParticipantCode != now.ParticipantCode)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Код",
                        OldValue = old.ParticipantCode,
                        NewValue = now.ParticipantCode,
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // As in the other overload, Fio and Document must be non-null on both the snapshot and
            // the participant.
            if (old.Fio.Name != now.Fio.Name || old.Fio.SecondName != now.Fio.SecondName || old.Fio.Surname != now.Fio.Surname)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "ФИО",
                        OldValue = old.Fio.ToString(),
                        NewValue = now.Fio.ToString(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.Document.DocumentType?.DocumentTypeCode != now.Document.DocumentType?.DocumentTypeCode)
            {
                history.Add(new ParticipantDifferenceItem
                {
                    Field = "Тип документа",
                    OldValue = old.Document.DocumentType.With(x => x.DocumentTypeName ?? string.Empty),
                    NewValue = now.Document.DocumentType.With(x => x.DocumentTypeName ?? string.Empty),
                    Action = "Изменен",
                    Date = now.UpdateDate.ToString()
                });
            }
            if (old.Document.DocumentNumber != now.Document.DocumentNumber || now.Document.DocumentSeries != old.Document.DocumentSeries)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Документ",
                        OldValue = old.Document.ToString(),
                        NewValue = now.Document.ToString(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.Sex != now.Sex)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Пол",
                        OldValue = old.Sex.GetDescription(),
                        NewValue = now.Sex.GetDescription(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // This overload labels the GIA form change "ГИА". The snapshot-to-snapshot overload
            // labels the same field "Форма ГИА", so both labels can appear in one history.
            if (old.Gia != now.Gia)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "ГИА",
                        OldValue = old.Gia.GetDescription(),
                        NewValue = now.Gia.GetDescription(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.GiaAccept != now.GiaAccept)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Результат ГИА",
                        OldValue = old.GiaAccept.GetDescription(),
                        NewValue = now.GiaAccept.GetDescription(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.BirthDay != now.BirthDay)
            {
                history.Add(new ParticipantDifferenceItem
                {
                    Field = "Дата рождения",
                    OldValue = old.BirthDay.ToShortDateString(),
                    NewValue = now.BirthDay.ToShortDateString(),
                    Action = "Изменен",
                    Date = now.UpdateDate.ToString()
                });
            }
            // The action again depends only on the snapshot's old DeleteType: Delete gives
            // "Удален", and anything else gives "Восстановлен".
            if (old.DeleteType != now.DeleteType)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Признак удаления",
                        OldValue = string.Empty,
                        NewValue = string.Empty,
                        Action = (old.DeleteType == RBD.Common.Enums.DeleteType.Delete) ? "Удален" : "Восстановлен" ,
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.LimitPotencial != now.LimitPotencial)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Ограниченные возможности",
                        OldValue = old.LimitPotencial.GetDescription(),
                        NewValue = now.LimitPotencial.GetDescription(),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            // Reference-type fields are compared with != on the objects. The participant and the
            // snapshot hold their own region objects, so the result depends on how that type
            // defines equality.
            if (old.FinishRegion != now.FinishRegion)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "Регион в котором окончил ОО",
                        OldValue = old.FinishRegion.With(x => x.RegionName ?? string.Empty),
                        NewValue = now.FinishRegion.With(x => x.RegionName ?? string.Empty),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.ParticipantCategory != now.ParticipantCategory)
            {
                history.Add(new ParticipantDifferenceItem
                {
                    Field = "Категория участника",
                    OldValue = old.ParticipantCategory.With(x => x.CategoryName ?? string.Empty),
                    NewValue = now.ParticipantCategory.With(x => x.CategoryName ?? string.Empty),
                    Action = "Изменен",
                    Date = now.UpdateDate.ToString()
                });
            }
            if (old.SchoolRegistration?.Id != now.SchoolRegistration?.Id)
            {
                history.Add(new ParticipantDifferenceItem
                    {
                        Field = "ОО",
                        OldValue = old.SchoolRegistration.With(x => x.SchoolName ?? string.Empty),
                        NewValue = now.SchoolRegistration.With(x => x.SchoolName ?? string.Empty),
                        Action = "Изменен",
                        Date = now.UpdateDate.ToString()
                    });
            }
            if (old.SchoolOutcoming?.Id != now.SchoolOutcoming?.Id)
            {
                history.Add(new ParticipantDifferenceItem
                {
                    Field = "Выпускная ОО",
                    OldValue = old.SchoolOutcoming.With(x => x.SchoolName ?? string.Empty),
                    NewValue = now.SchoolOutcoming.With(x => x.SchoolName ?? string.Empty),
                    Action = "Изменен",
                    Date = now.UpdateDate.ToString()
                });
            }
            if (old.Study != now.Study)
            {
                history.Add(new ParticipantDifferenceItem
                {
                    Field = "Форма обучения",
                    OldValue = old.Study != null ? old.Study.Name : string.Empty,
                    NewValue = now.Study != null ? now.Study.Name : string.Empty,
                    Action = "Изменен",
                    Date = now.UpdateDate.ToString()
                });
            }
            if (old.Citizenship != now.Citizenship)
            {
                history.Add(new ParticipantDifferenceItem
                {
                    Field = "Гражданство",
                    OldValue = old.Citizenship != null ? old.Citizenship.CitizenshipName : string.Empty,
                    NewValue = now.Citizenship != null ? now.Citizenship.CitizenshipName : string.Empty,
                    Action = "Изменен",
                    Date = now.UpdateDate.ToString()
                });
            }

            // Returned to History, which adds these entries last, after all snapshot-to-snapshot
            // differences.
            return history;
        }

        /// <summary>
        /// Получить историю участника
        /// </summary>
        /// <param name="participant">Участник</param>
        /// <returns>Составленная история</returns>
        private static IEnumerable<ParticipantDifferenceItem> History(RbdParticipants participant, RbdParticipantsHistory[] history)
        {
            // ParticipantDifferenceItem does not override Equals or GetHashCode, so the set
            // compares items by reference. Every new item is added, even one whose text matches an
            // existing entry. No duplicates are ever merged.
            HashSet<ParticipantDifferenceItem> histories = new HashSet<ParticipantDifferenceItem>();

            // Нужно, только если когда либо что-то менялось
            if (history != null && history.Any())
            {
                // Добавление начальной записи о создании
                histories.Add(new ParticipantDifferenceItem
                {
                    Action = "Создан",
                    Date = history[0].CreateDate.ToString(),
                    Field = "",
                    NewValue = string.Empty,
                    OldValue = string.Empty
                });

                // Starts at 1 so each step compares a snapshot with the one before it. With 3
                // snapshots this compares (0,1) and (1,2), and then the participant is compared
                // with snapshot 2. With 1 snapshot the loop is skipped and only the participant
                // comparison runs.
                for (int i = 1; i < history.Length; i++)
                {
                    // Получение различий из базы данных
                    histories.UnionWith(GetDifference(history[i - 1], history[i]));
                }

                // Получение различий полей из базы данных и локальной таблицы
                histories.UnionWith(GetDifference(participant, history[history.Length - 1]));
            }
            else
            {
                // Загрузка пустой истории
                histories.Add(new ParticipantDifferenceItem
                {
                    Action = "Создан",
                    Date = participant.CreateDate.ToString(),
                    Field = "",
                    NewValue = string.Empty,
                    OldValue = string.Empty
                });
            }

            // Enumerable.Reverse buffers the set and yields its items back to front. When the set
            // enumerates in insertion order, the newest differences come first and the creation
            // entry comes last.
            return histories.Reverse();
        }

        /// <summary>
        /// Истории участника по его идентификатору
        /// </summary>
        /// <returns>Колекция истории изменения</returns>
        public static IEnumerable<ParticipantDifferenceItem> GetParticipantHistory(Guid participantId)
        {
            // Нахождение участника  в оригинальной таблице
            var participant = ActiveRecordBase<RbdParticipants>.Find(participantId);

            // Получение истории участника
            var history = RbdParticipantsHistory.GetParticipantHistory(participantId);

            // Returns a lazily reversed sequence. The set is copied into Reverse's buffer the
            // first time the result is enumerated.
            return History(participant, history);
        }
    }
}
