/*
 * Holds one mark row for a C sheet, linked to the sheet by SheetCUID and to a protocol by code,
 * file and CRC. Its BulkTable attribute names the same table, sht_Marks, as MarksDDto, and only
 * the schemaName differs. Identity is the inherited DtoID alone, used by both Equals and
 * GetHashCode. CompareTo reports content changes field by field. Visit and Collect route the row
 * to visitors and collectors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto.Consolidation
{
  /// <summary>
  /// Оценки бланков C. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Оценки бланков C")]
  [BulkTable(tableName: "sht_Marks", schemaName: "MarksC", RootTagName = "ArrayOfMarksCDto", IsResTable = true)]
  public class MarksCDto : RegionDtoBase, IEquatable<MarksCDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string MarkValue { get; set; }

    public string ProtocolCRC { get; set; }

    public int ProtocolCode { get; set; }

    public string ProtocolFile { get; set; }

    public int RowNumber { get; set; }

    /// <summary>
    /// SheetCUID and UID are not compared by CompareTo, so moving a mark to another sheet alone
    /// yields 0.
    /// </summary>
    public string SheetCUID { get; set; }

    public int TaskNumber { get; set; }

    public string ThirdCheck { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Instances of other types, derived ones included, are rejected before the typed Equals is
      // reached.
      if (obj.GetType() != typeof(MarksCDto))
        return false;
      return Equals((MarksCDto)obj);
    }

    public Boolean Equals(MarksCDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Example: DtoID hash 100 gives 17 * 37 + 100 = 729, and the unchecked block permits
        // overflow.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as MarksCDto;
      // Null or non-MarksCDto input returns -1 and leaves the previous change list in place.
      if (dto == null)
        return -1;

      // Reset before the checks so only differences from this call are recorded.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.MarkValue, MarkValue), "MarkValue")
        & CheckChanges(StringEquals(dto.ProtocolCRC, ProtocolCRC), "ProtocolCRC")
        & CheckChanges(Equals(dto.ProtocolCode, ProtocolCode), "ProtocolCode")
        & CheckChanges(StringEquals(dto.ProtocolFile, ProtocolFile), "ProtocolFile")
        & CheckChanges(Equals(dto.RowNumber, RowNumber), "RowNumber")
        & CheckChanges(Equals(dto.TaskNumber, TaskNumber), "TaskNumber")
        & CheckChanges(StringEquals(dto.ThirdCheck, ThirdCheck), "ThirdCheck")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      // 0 means every checked field matched. The method is not an ordering: a real difference
      // always gives 1, never a negative value.
      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Returns whatever the visitor's MarksCDto overload produces.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
