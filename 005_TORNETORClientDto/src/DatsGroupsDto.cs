/*
 * Holds one criteria group of the scaling function, keyed by region and UID. The group also
 * carries type, name, test type, subject and two minimum marks. Equals and GetHashCode use only
 * Region and UID, so edited copies of a group stay equal. CompareTo checks all eight fields and
 * passes each result and its label to the base class's CheckChanges, returning 0 only when none
 * differ. Visit and Collect hand the concrete instance to a visitor or collector.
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
    [Description("Данные о группах критериев функционала " +
    "Шкалирование ГИА")]
    [BulkTable(tableName: "dats_Groups", schemaName: "Groups", RootTagName = "ArrayOfDatsGroupsDto", IsResTable = true)]
    public class DatsGroupsDto : RegionDtoBase, IEquatable<DatsGroupsDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
    {
        [XmlElement]
        public override int Region { get; set; }

        /// <summary> Уникальный в разрезе региона идентификатор группы </summary>
        public string UID { get; set; }

        public int GroupTypeCode { get; set; }

        public string GroupName { get; set; }

        public int TestTypeCode { get; set; }

        public int SubjectCode { get; set; }

        public string ScaleMarkMinimum { get; set; }

        public string GroupMarkMinimum { get; set; }

        /// <summary> A group is identified by its UID within the region. </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so an instance of a derived class is never equal to
            // this one.
            if (obj.GetType() != typeof(DatsGroupsDto)) return false;
            return Equals((DatsGroupsDto)obj);
        }

        public bool Equals(DatsGroupsDto other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Only identity fields count. Two groups with the same Region and UID but different
            // names or minimums are equal, and two null UIDs match.
            return other.Region == Region && string.Equals(other.UID, UID);
        }

        public override int GetHashCode()
        {
            // Overflow wraps silently. Example: Region 50, UID null gives 17*37+50=679, then
            // 679*37+0=25123.
            unchecked
            {
                var result = 17;
                result = result * 37 + Region;
                result = result * 37 + (UID == null ? 0 : UID.GetHashCode());
                return result;
            }
        }

        public override int CompareTo(object obj)
        {
            var d = true;
            var item = obj as DatsGroupsDto;
            // Anything that is not this type, including null, returns -1 before the change state
            // is cleared.
            if (item == null) { return -1; }
            ClearChanges();
            // The bitwise & evaluates all eight CheckChanges calls, so every differing field is
            // reported, not just the first. Any mismatch yields 1.
            return d & CheckChanges(item.Region == Region, "Регион")
                & CheckChanges(StringEquals(item.UID, UID), "UID")
                & CheckChanges(item.GroupTypeCode == GroupTypeCode, "Тип группы")
                & CheckChanges(StringEquals(item.GroupName, GroupName), "Наименование")
                & CheckChanges(item.TestTypeCode == TestTypeCode, "Тип тестирования")
                & CheckChanges(item.SubjectCode == SubjectCode, "Предмет")
                & CheckChanges(StringEquals(item.ScaleMarkMinimum, ScaleMarkMinimum), "Минимальный балл шкалы")
                & CheckChanges(StringEquals(item.GroupMarkMinimum, GroupMarkMinimum), "Минимальный балл группы")
                ? 0
                : 1;
        }

        public override T Visit<T>(IDtoProcessVisitor<T> visitor)
        {
            // Passing this as the concrete type lets the visitor choose its overload for this
            // type.
            return visitor.Visit(this);
        }

        public void Collect(IDtoDataCollector collector)
        {
            collector.Collect(this);
        }
    }
}
