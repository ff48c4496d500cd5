/*
 * Holds one class profile as a serializable DTO, with code and name exposed as CSV columns for
 * LINQtoCSV. Identity rests on ClassProfileCode alone, both in Equals and in the hash. CompareTo
 * compares code, name and sort order and reports each result through the base class change
 * tracking.
 */
using System;
using System.ComponentModel;
using LINQtoCSV;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto {
    [Serializable()]
    [Description("Профиль класса")]
    public class ClassProfilesDto :DtoBase , IEquatable<ClassProfilesDto> {
        public int ClassProfileID { get; set; }

        [CsvColumn(Name = "Код", FieldIndex = 1)]
        public int ClassProfileCode { get; set; }

        [CsvColumn(Name = "Наименование", FieldIndex = 2)]
        public string ClassProfileName { get; set; }

        public int SortBy { get; set; }

        #region Methods
        public override bool Equals(object obj) {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(ClassProfilesDto)) return false;
            return Equals((ClassProfilesDto)obj);
        }

        public bool Equals(ClassProfilesDto other) {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Two profiles with the same code are equal even if their names or SortBy differ.
            return other.ClassProfileCode == ClassProfileCode;
        }

        public override int GetHashCode() {
            // For example, code 3 hashes to 1191. Equal codes always give equal hashes, which
            // keeps the hash consistent with Equals.
            return (ClassProfileCode*397);
        }

        public override int CompareTo(object obj) {
            var d = true;
            var item = obj as ClassProfilesDto;
            if (item == null) { return -1; }
            ClearChanges();
            // All three checks run, because & does not short-circuit. The result is 0 only if
            // every field matches, 1 otherwise, and -1 for null or another type.
            return d & CheckChanges((item.ClassProfileCode == ClassProfileCode), "Код")
                & CheckChanges(StringEquals(item.ClassProfileName, ClassProfileName), "Наименование")
                & CheckChanges((item.SortBy == SortBy), "Сортировка")
                ? 0
                : 1;
        }
        #endregion methods
    }
}
