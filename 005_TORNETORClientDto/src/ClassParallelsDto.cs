/*
 * Holds one class parallel as a serializable DTO, with its code and name mapped to CSV columns by
 * LINQtoCSV. Equality and hashing use only the pair of ClassParallelCode and ClientFormID as
 * identity. CompareTo checks every editable field and passes each result to the base class change
 * tracking.
 */
using System;
using System.ComponentModel;
using LINQtoCSV;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto {
    [Serializable()]
    [Description("Параллель класса")]
    public class ClassParallelsDto : DtoBase , IEquatable<ClassParallelsDto> {

        public int ClassParallelID { get; set; }

        [CsvColumn(Name = "Код", FieldIndex = 1)]
        public int ClassParallelCode { get; set; }

        [CsvColumn(Name = "Наименование", FieldIndex = 2)]
        public string ClassParallelName { get; set; }

        public int ClientFormID { get; set; }

        public int SortBy { get; set; }

        #region Methods
        public override bool Equals(object obj) {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(ClassParallelsDto)) return false;
            return Equals((ClassParallelsDto)obj);
        }

        public bool Equals(ClassParallelsDto other) {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Name and SortBy are left out, so two records with the same code and client form are
            // equal even when their names or order differ.
            return other.ClassParallelCode == ClassParallelCode && other.ClientFormID == ClientFormID;
        }

        public override int GetHashCode() {
            unchecked {
                var result = 17;
                // Worked example: code 5 and form 2 give 17*37+5 = 634, then 634*37+2 = 23460.
                // Because of unchecked, larger values wrap instead of throwing, and equal pairs
                // always hash alike.
                result = result * 37 + ClassParallelCode;
                result = result * 37 + ClientFormID;
                return result;
            }
        }

        public override int CompareTo(object obj) {
            var d = true;
            var item = obj as ClassParallelsDto;
            // A null or a non-parallel argument returns -1 before ClearChanges runs.
            if (item == null) { return -1; }

            ClearChanges();

            // The non-short-circuit & runs every CheckChanges call even after a mismatch, so each
            // field is reported with its label. The result is 0 only when all four fields match,
            // otherwise 1.
            return d & CheckChanges((item.ClassParallelCode == ClassParallelCode), "Код")
                & CheckChanges(StringEquals(item.ClassParallelName, ClassParallelName), "Наименование")
                & CheckChanges((item.ClientFormID == ClientFormID), "Код клиента")
                & CheckChanges((item.SortBy == SortBy), "Сортировка")
                ? 0
                : 1;
        }
        #endregion methods

    }
}
