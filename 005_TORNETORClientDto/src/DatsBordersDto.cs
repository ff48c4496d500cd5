/*
 * Holds one border row of a scale: a primary mark and a scale mark for a region, subject and
 * criteria group named by ScalingGroupUID. Equals and GetHashCode use region, subject, group UID
 * and primary mark only, so two rows that differ only in ScaleMark are equal. CompareTo also
 * checks ScaleMark and passes each field's result and label to the base class's CheckChanges.
 * Visit and Collect pass the instance on to visitors and collectors.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto.Consolidation
{
    [Serializable]
    [Description("Данные о шкалах функционала " +
    "Шкалирование ГИА")]
    [BulkTable(tableName: "dats_Borders", schemaName: "Borders", RootTagName = "ArrayOfDatsBordersDto", IsResTable = true)]
    public class DatsBordersDto : RegionDtoBase, IEquatable<DatsBordersDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
    {
        [XmlElement]
        public override int Region { get; set; }

        /// <summary> UID группы критериев (DatsGroupsDto.UID), к которой относится шкала </summary>
        public string ScalingGroupUID { get; set; }

        public int SubjectCode { get; set; }

        public string PrimaryMark { get; set; }

        public string ScaleMark { get; set; }

        public string UID { get; set; }

        /// <summary> A border is one primary mark of one scale (group, subject) in a region. </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so an instance of a derived class is never equal to
            // this one.
            if (obj.GetType() != typeof(DatsBordersDto)) return false;
            return Equals((DatsBordersDto)obj);
        }

        public bool Equals(DatsBordersDto other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // The static string.Equals treats two null strings as equal, so rows with unset group
            // or primary mark can still match.
            return other.Region == Region && other.SubjectCode == SubjectCode
                && string.Equals(other.ScalingGroupUID, ScalingGroupUID) && string.Equals(other.PrimaryMark, PrimaryMark);
        }

        public override int GetHashCode()
        {
            // Overflow wraps instead of throwing. Only the four Equals fields are hashed, which
            // keeps equal objects at equal hashes.
            unchecked
            {
                var result = 17;
                result = result * 37 + Region;
                result = result * 37 + SubjectCode;
                result = result * 37 + (ScalingGroupUID == null ? 0 : ScalingGroupUID.GetHashCode());
                // Example: Region 77, SubjectCode 2, both strings null gives 17*37+77=706, then
                // 26124, 966588, 35763756.
                result = result * 37 + (PrimaryMark == null ? 0 : PrimaryMark.GetHashCode());
                return result;
            }
        }

        public override int CompareTo(object obj)
        {
            var d = true;
            var item = obj as DatsBordersDto;
            // Any object that is not this type, including null, yields -1 before the change state
            // is cleared.
            if (item == null) { return -1; }
            ClearChanges();
            // Non-short-circuit & makes every CheckChanges call run even after a mismatch; the
            // result is 0 only when all five pass, else 1.
            return d & CheckChanges(item.Region == Region, "Регион")
                & CheckChanges(item.SubjectCode == SubjectCode, "Предмет")
                & CheckChanges(StringEquals(item.ScalingGroupUID, ScalingGroupUID), "Группа")
                & CheckChanges(StringEquals(item.PrimaryMark, PrimaryMark), "Первичный балл")
                & CheckChanges(StringEquals(item.ScaleMark, ScaleMark), "Балл шкалы")
                ? 0
                : 1;
        }

        public override T Visit<T>(IDtoProcessVisitor<T> visitor)
        {
            return visitor.Visit(this);
        }

        public void Collect(IDtoDataCollector collector)
        {
            collector.Collect(this);
        }
    }
}
