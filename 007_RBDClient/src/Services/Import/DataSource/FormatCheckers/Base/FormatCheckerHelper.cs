/*
 * Extension methods that run format checks over import entities and mark the records that fail. A
 * caller-supplied selector pulls a tuple from each entity, with the id or key first and the tested
 * value after it. On failure the record gets IsCryticalFormat and IsBroken set and a message
 * added, so successive checks can stack several messages on one record. GetCodeDuplicates differs:
 * it runs caller SQL, maps the rows onto CodeEntity, and returns the code values that occur more
 * than once across stored and imported records. CodeEntity and DocumentEntity compare by value so
 * they can serve as grouping and hash-set keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate;
using NHibernate.Transform;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Common.Entity;
using RBD.Common.Enums;
using RBD.Client.Services;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers.Base
{
    public static class FormatCheckerHelper
    {
        /// <summary>
        /// Reads the number from X2, the series from X3 and the birthday string from X4, calling
        /// express once per field, so three times per item. documentNumberNotNull is passed
        /// straight to the per-value document check.
        /// </summary>
        public static void CheckDocument<TDto>(this IEnumerable<ImportEntity<TDto>> items, Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, int?, string, string>> express, bool documentNumberNotNull)
            where TDto : DtoBase
        {
            foreach (var item in items)
            {
                var number = express(item).X2;
                var series = express(item).X3;
                var birthday = express(item).X4;
                // ToArray makes the document check run once, so Any and AddInfo see the same
                // messages; any message at all marks the record.
                var check = number.CheckDocument(series, birthday, documentNumberNotNull).ToArray();
                if (check.Any())
                {
                    item.IsCryticalFormat = true;
                    item.IsBroken = true;
                    item.AddInfo(check);
                }
            }
        }

        /// <summary>
        /// The SQL must return columns aliased Id, CodeString and CodeInt, because AliasToBean
        /// fills CodeEntity properties by alias. Database rows whose Id matches an imported DtoId
        /// are dropped, so a stored record is not counted against its own imported copy. Example:
        /// the database holds A with code 5 and B with code 7, and the import holds A with code 5
        /// and C with code 7. A's row is dropped, leaving the values 7, 5 and 7, so the result is
        /// {7}. Two imported records sharing a code also count as duplicates.
        /// </summary>
        public static HashSet<T> GetCodeDuplicates<TEntity, TDto, T>(this IEnumerable<TEntity> items, string sqlQuery,
            Func<TEntity, T> expressDto, Func<CodeEntity, T> expressDb)
            where TEntity : ImportEntity<TDto>
            where TDto : DtoBase
        {
            var importedIds = new HashSet<Guid>();
            importedIds.UnionWith(items.Select(c => c.DtoId));

            var query = new SimpleQuery<CodeEntity>(typeof(RbdGovernments), QueryLanguage.Sql, sqlQuery);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(CodeEntity)));
            // Where is lazy: the database rows are filtered only when AddRange enumerates them.
            var documents = query.Execute().Where(c => !importedIds.Contains(c.Id));

            var allItems = new List<T>();
            allItems.AddRange(documents.Select(expressDb));
            allItems.AddRange(items.Select(expressDto));

            var duplicates = new HashSet<T>();
            // GroupBy uses T's own equality; for CodeEntity that means CodeInt plus CodeString,
            // with Id ignored.
            duplicates.UnionWith(allItems.GroupBy(c => c).Where(g => g.Count() > 1).Select(g => g.Key));
            return duplicates;
        }

        /// <summary>
        /// A null X2 passes. A non-null X2 that is not a defined WorkerPositionCode value marks the
        /// record. Records are matched back by X1 against DtoId, so every entity carrying a flagged
        /// DtoId is marked.
        /// </summary>
        public static void CheckWorkerPosition<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, int?>> express)
            where TDto : DtoBase
        {
            var workerPositionFullList = items.Select(express);
            var ids = new HashSet<Guid>();
            // The id set is completed here, before the lazy Where below is enumerated by the loop.
            ids.UnionWith(workerPositionFullList.Where(c => c.X2.HasValue && !Enum.IsDefined(typeof(WorkerPositionCode), c.X2.Value)).Select(c => c.X1));
            var entities = items.Where(c => ids.Contains(c.DtoId));
            foreach (var item in entities)
            {
                item.IsCryticalFormat = true;
                item.IsBroken = true;
                item.AddInfo("Значение должности работника указано неверно");
            }
        }

        /// <summary>
        /// Целое поле вне [min, max] — ошибка формата: запись отмечается и не загружается.
        /// </summary>
        public static void CheckInt<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, int>> express, int min, int max, string fieldName)
            where TDto : DtoBase
        {
            // Both bounds are inclusive. With min 1 and max 12, the values 0 and 13 are flagged,
            // while 1 and 12 pass.
            foreach (var item in items)
            {
                var value = express(item).X2;
                if (value < min || value > max) MarkFormatError(item, RangeMessage(fieldName, min, max));
            }
        }

        /// <summary>
        /// Как CheckInt, пустое значение допустимо.
        /// </summary>
        public static void CheckNullableInt<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, int?>> express, int min, int max, string fieldName)
            where TDto : DtoBase
        {
            foreach (var item in items)
            {
                var value = express(item).X2;
                // Null skips the range test, so an empty value is never an error here.
                if (value.HasValue && (value.Value < min || value.Value > max)) MarkFormatError(item, RangeMessage(fieldName, min, max));
            }
        }

        /// <summary>
        /// Год рождения: 0 (или год пустой даты) — не указан, это ошибка только для обязательного поля;
        /// иначе год должен быть от 1900 до текущего.
        /// </summary>
        public static void CheckBirthYear<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, int>> express, bool mandatory)
            where TDto : DtoBase
        {
            foreach (var item in items)
            {
                var year = express(item).X2;
                // A year of 1 or less means "not set": 0 comes from an empty string, and 1 comes
                // from a default DateTime. The upper bound follows DateTime.Today, so next year's
                // value fails and the current year passes.
                if (year <= 1)
                {
                    if (mandatory) MarkFormatError(item, "Не заполнено обязательное поле - Год рождения");
                }
                else if (year < 1900 || year > DateTime.Today.Year)
                {
                    MarkFormatError(item, "Год рождения указан неверно: " + year);
                }
            }
        }

        /// <summary>
        /// Текст: обязательность и длина.
        /// </summary>
        public static void CheckText<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, string>> express, int maxLength, bool mandatory, string fieldName)
            where TDto : DtoBase
        {
            // With no validator, only emptiness and length are checked.
            items.CheckString(express, maxLength, mandatory, fieldName, null, null);
        }

        /// <summary>
        /// Текст без управляющих символов (коды меньше 32).
        /// </summary>
        public static void CheckChars32<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, string>> express, int maxLength, bool mandatory, string fieldName)
            where TDto : DtoBase
        {
            // The validator is StringExtension.IsAllCharsGt32, with its message on failure.
            items.CheckString(express, maxLength, mandatory, fieldName, StringExtension.IsAllCharsGt32, "содержит недопустимые символы");
        }

        public static void CheckCyrillic<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, string>> express, int maxLength, bool mandatory, string fieldName)
            where TDto : DtoBase
        {
            items.CheckString(express, maxLength, mandatory, fieldName, StringExtension.IsCyrillic, "должно быть набрано на русском");
        }

        public static void CheckFullNameCyrillic<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, string>> express, int maxLength, bool mandatory, string fieldName)
            where TDto : DtoBase
        {
            // The name check delegates to EntityExtentions.IsFullNameCyrillic.
            items.CheckString(express, maxLength, mandatory, fieldName, EntityExtentions.IsFullNameCyrillic,
                "может содержать только русские буквы, пробел и дефис");
        }

        /// <summary>
        /// Телефоны через ';'.
        /// </summary>
        public static void CheckPhone<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, string>> express, int maxLength, bool mandatory, string fieldName)
            where TDto : DtoBase
        {
            // The whole ';'-separated string is judged at once by DataValidators.IsPhonesString.
            items.CheckString(express, maxLength, mandatory, fieldName, DataValidators.IsPhonesString, "содержит некорректный номер телефона");
        }

        /// <summary>
        /// Адреса электронной почты через ';'.
        /// </summary>
        public static void CheckEmail<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, string>> express, int maxLength, bool mandatory, string fieldName)
            where TDto : DtoBase
        {
            items.CheckString(express, maxLength, mandatory, fieldName, DataValidators.IsEmailsString, "содержит некорректный e-mail");
        }

        /// <summary>
        /// Необязательная дата: заполненное значение должно укладываться в допустимый для БД диапазон.
        /// </summary>
        public static void CheckDateTime<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, DateTime?>> express, string fieldName)
            where TDto : DtoBase
        {
            foreach (var item in items)
            {
                var value = express(item).X2;
                // The lower limit is SqlDateTime.MinValue, the earliest value SQL Server's
                // datetime type holds; no upper limit is checked.
                if (value.HasValue && value.Value < System.Data.SqlTypes.SqlDateTime.MinValue.Value)
                    MarkFormatError(item, string.Format("Поле \"{0}\" содержит недопустимую дату {1:dd.MM.yyyy}", fieldName, value.Value));
            }
        }

        /// <summary>
        /// Null or empty values are flagged only when mandatory, and in either case skip the
        /// remaining tests. Length and format are tested independently, so one value can get two
        /// messages. With maxLength 5, "ab\tcdef" fails both the length test and the IsAllCharsGt32
        /// test. A null isValid skips the format test.
        /// </summary>
        private static void CheckString<TDto>(this IEnumerable<ImportEntity<TDto>> items,
            Func<ImportEntity<TDto>, RBD.Client.Common.Entity.Tuple<Guid, string>> express, int maxLength, bool mandatory, string fieldName,
            Func<string, bool> isValid, string formatMessage)
            where TDto : DtoBase
        {
            foreach (var item in items)
            {
                var value = express(item).X2;
                if (string.IsNullOrEmpty(value))
                {
                    if (mandatory) MarkFormatError(item, "Не заполнено обязательное поле - " + fieldName);
                    continue;
                }
                if (value.Length > maxLength)
                    MarkFormatError(item, string.Format("Поле \"{0}\" длиннее {1} символов", fieldName, maxLength));
                if (isValid != null && !isValid(value))
                    MarkFormatError(item, string.Format("Поле \"{0}\" {1}", fieldName, formatMessage));
            }
        }

        private static string RangeMessage(string fieldName, int min, int max)
        {
            return string.Format("Значение поля \"{0}\" должно быть от {1} до {2}", fieldName, min, max);
        }

        /// <summary>
        /// Как в CheckDocument: ошибка формата, запись не загружается, сообщение — в её списке.
        /// </summary>
        private static void MarkFormatError<TDto>(ImportEntity<TDto> item, string message) where TDto : DtoBase
        {
            // The flags and the message are appended, not replaced, so earlier failures on the
            // same record stay.
            item.IsCryticalFormat = true;
            item.IsBroken = true;
            item.AddInfo(message);
        }
    }

    /// <summary>
    /// Row shape for GetCodeDuplicates. Equality uses CodeInt and CodeString only, so a database
    /// row and an imported record with the same codes but different ids compare equal. GetHashCode
    /// combines the same two fields, keeping it consistent with Equals.
    /// </summary>
    public class CodeEntity : IEquatable<CodeEntity>
    {
        public Guid Id { get; set; }
        public string CodeString { get; set; }
        public int CodeInt { get; set; }

        public override bool Equals(object obj)
        {
            // Only exact CodeEntity instances reach the typed comparison; any other type yields
            // false.
            if (ReferenceEquals(null, obj)) return false; if (ReferenceEquals(this, obj)) return true; if (obj.GetType() != typeof(CodeEntity)) return false;
            return Equals((CodeEntity)obj);
        }

        public bool Equals(CodeEntity other)
        {
            if (ReferenceEquals(null, other)) return false; if (ReferenceEquals(this, other)) return true;
            return other.CodeInt == CodeInt && Equals(other.CodeString, CodeString);
        }

        public override int GetHashCode()
        {
            var result = 17;
            // unchecked lets the multiply-add wrap on overflow rather than throw when overflow
            // checking is on.
            unchecked
            {
                result = result * 37 + CodeInt.GetHashCode();
                result = result * 37 + (CodeString != null ? CodeString.GetHashCode() : 0);
            }
            return result;
        }
    }

    public class MainDuplicateEntity
    {
        public Guid MainId { get; set; }
        public Guid DuplicateId { get; set; }
    }

    /// <summary>
    /// Equality covers type code, series, number, BirthYear and BirthDate, but not Id, so identical
    /// documents under different ids match.
    /// </summary>
    public class DocumentEntity : IEquatable<DocumentEntity>
    {
        public Guid Id { get; set; }
        public int DocumentTypeCode { get; set; }
        public string DocumentSeries { get; set; }
        public string DocumentNumber { get; set; }
        public int BirthYear { get; set; }
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Assigning a DateTime stores only its year in BirthYear.
        /// </summary>
        public DateTime BirthDateYear { set { BirthYear = value.Year; } }
        /// <summary>
        /// Keeps the date part and drops the time, so two values differing only in time compare
        /// equal.
        /// </summary>
        public DateTime BirthDateDate { set { BirthDate = value.Date; } }
        /// <summary>
        /// Null or empty sets 0, which CheckBirthYear treats as not set; otherwise Convert.ToInt32
        /// parses the text, for example "1980" becomes 1980, and throws on non-numeric input.
        /// </summary>
        public string BirthYearString { set { BirthYear = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value); } }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false; if (ReferenceEquals(this, obj)) return true; if (obj.GetType() != typeof(DocumentEntity)) return false;
            return Equals((DocumentEntity)obj);
        }

        public bool Equals(DocumentEntity other)
        {
            if (ReferenceEquals(null, other)) return false; if (ReferenceEquals(this, other)) return true;
            return other.DocumentTypeCode == DocumentTypeCode && Equals(other.DocumentSeries, DocumentSeries) && Equals(other.DocumentNumber, DocumentNumber) && Equals(other.BirthYear, BirthYear) && Equals(other.BirthDate, BirthDate);
        }

        public override int GetHashCode()
        {
            var result = 17;
            unchecked
            {
                // Same 17/37 combine as CodeEntity, over exactly the fields that Equals compares.
                result = result * 37 + DocumentTypeCode.GetHashCode();
                result = result * 37 + (DocumentSeries != null ? DocumentSeries.GetHashCode() : 0);
                result = result * 37 + (DocumentNumber != null ? DocumentNumber.GetHashCode() : 0);
                result = result * 37 + BirthYear.GetHashCode();
                result = result * 37 + BirthDate.GetHashCode();
            }
            return result;
        }
    }

    public class FioDocumentEntity : DocumentEntity
    {
        public string Fio { get; set; }
    }
}
