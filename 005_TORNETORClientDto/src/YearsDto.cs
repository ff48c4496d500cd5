/*
 * Describes one academic year as a serializable DTO, with code and name mapped to CSV columns.
 * Identity is the string YearCode alone, used by both Equals and the hash. CompareTo checks code,
 * name, sort order and the IsActive flag, and records each comparison through the base class
 * change tracking.
 */
using System;
using System.ComponentModel;
using LINQtoCSV;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
    [Serializable()]
    [Description("Год")]
    public class YearsDto :DtoBase , IEquatable<YearsDto>
    {
        public int YearID { get; set; }

        [CsvColumn(Name = "Код", FieldIndex = 1)]
        public string YearCode { get; set; }

        [CsvColumn(Name = "Наименование", FieldIndex = 2)]
        public string YearName { get; set; }

        public int SortBy { get; set; }

        public bool IsActive { get; set; }

        #region Methods
        public override bool Equals(object obj) {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(YearsDto)) return false;
            return Equals((YearsDto)obj);
        }

        public bool Equals(YearsDto other) {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // The string == compares values ordinally, so two years whose codes are both null
            // count as equal.
            return other.YearCode == YearCode;
        }

        public override int GetHashCode() {
            // The hash is taken only from YearCode, matching the field Equals uses.
            return YearCode.GetHashCode()*397 ;
        }

        public override int CompareTo(object obj) {
            var d = true;
            var item = obj as YearsDto;
            if (item == null) { return -1; }

            ClearChanges();

            // All four checks run, because & does not short-circuit. The result is 0 only when
            // everything matches, including IsActive, otherwise 1.
            return d & CheckChanges(StringEquals(item.YearCode, YearCode), "Код")
                & CheckChanges(StringEquals(item.YearName, YearName), "Наименование")
                & CheckChanges((item.SortBy == SortBy), "Сортировка")
                & CheckChanges((item.IsActive == IsActive), "Активный")
                ? 0
                : 1;
        }

        #endregion methods
    }
}
