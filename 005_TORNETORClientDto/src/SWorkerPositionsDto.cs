/*
 * Describes one station worker position, identified by SWorkerPositionCode. It is readable from
 * CSV columns 1 to 4: code, ID, name and sort order. The ID, name and sort order are payload
 * checked only by CompareTo, which returns 1 when any of them, the code or the deletion flag
 * differ. It returns -1 for null or another type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LINQtoCSV;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Должности работников ППЭ. Identity: SWorkerPositionCode.
  /// </summary>
  [Serializable]
  [Description("Должности работников ППЭ")]
  public class SWorkerPositionsDto : DtoBase, IEquatable<SWorkerPositionsDto>
  {
    /// <summary>
    /// The CSV column order follows FieldIndex, not declaration order: code 1, ID 2, name 3, sort
    /// 4.
    /// </summary>
    [CsvColumn(Name = "SWorkerPositionCode", FieldIndex = 1)]
    public int SWorkerPositionCode { get; set; }

    [CsvColumn(Name = "SWorkerPositionID", FieldIndex = 2)]
    public int SWorkerPositionID { get; set; }

    [CsvColumn(Name = "SWorkerPositionName", FieldIndex = 3)]
    public string SWorkerPositionName { get; set; }

    [CsvColumn(Name = "Сортировка", FieldIndex = 4)]
    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SWorkerPositionsDto))
        return false;
      return Equals((SWorkerPositionsDto)obj);
    }

    public Boolean Equals(SWorkerPositionsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Positions with the same code are equal even when ID, name or SortBy differ.
      return other.SWorkerPositionCode == SWorkerPositionCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // For SWorkerPositionCode 3 the hash is 17*37 + 3 = 632.
        hash = hash * 37 + SWorkerPositionCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SWorkerPositionsDto;
      // A foreign type or null yields -1 without clearing earlier recorded changes.
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SWorkerPositionCode, SWorkerPositionCode), "SWorkerPositionCode")
        & CheckChanges(Equals(dto.SWorkerPositionID, SWorkerPositionID), "SWorkerPositionID")
        & CheckChanges(StringEquals(dto.SWorkerPositionName, SWorkerPositionName), "SWorkerPositionName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
