/*
 * Holds one result row of the third check, identified only by DtoID from the base class. BulkTable
 * binds it to sht_Alts with IsResTable set. Visit and Collect pass the record, by its concrete
 * type, to a processor visitor or a data collector. CompareTo compares region, barcode, expert
 * code, the IsThird flag, protocol code and IsDeleted, but not the UID fields.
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
  /// Третья проверка. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Третья проверка")]
  [BulkTable(tableName: "sht_Alts", schemaName: "Alts", RootTagName = "ArrayOfAltsDto", IsResTable = true)]
  public class AltsDto : RegionDtoBase, IEquatable<AltsDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string Barcode { get; set; }

    public int ExpertCode { get; set; }

    public string ExpertUID { get; set; }

    public bool IsThird { get; set; }

    public int ProtocolCode { get; set; }

    public string SheetCUID { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(AltsDto))
        return false;
      return Equals((AltsDto)obj);
    }

    public Boolean Equals(AltsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Identity is DtoID alone. Barcode, expert and protocol values have no effect on equality or
      // hashing.
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // The result is 629 plus DtoID's own hash, wrapping on overflow.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 0 when all compared fields match, 1 otherwise.
    /// ExpertUID, SheetCUID and UID are not compared, so records differing only in those return 0.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AltsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.Barcode, Barcode), "Barcode")
        & CheckChanges(Equals(dto.ExpertCode, ExpertCode), "Код эксперта")
        & CheckChanges(Equals(dto.IsThird, IsThird), "IsThird")
        & CheckChanges(Equals(dto.ProtocolCode, ProtocolCode), "ProtocolCode")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// The static type of this picks the visitor's AltsDto overload.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    /// <summary>
    /// Like Visit, but for a collector and without a result.
    /// </summary>
    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
