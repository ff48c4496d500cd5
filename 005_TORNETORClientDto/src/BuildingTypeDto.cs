/*
 * Holds one building-type reference record whose identity is BuildingTypeCode alone. Equals and
 * GetHashCode use only that code, so records that differ only in name or sort order collapse
 * together in hash sets and dictionaries. CompareTo compares every field plus IsDeleted and
 * records which ones differ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Типы строений. Identity: BuildingTypeCode.
  /// </summary>
  [Serializable]
  [Description("Типы строений")]
  public class BuildingTypeDto : DtoBase, IEquatable<BuildingTypeDto>
  {
    /// <summary>
    /// Sole identity key. Changing it on an instance already stored in a hash set or dictionary
    /// leaves it under its old hash bucket.
    /// </summary>
    public int BuildingTypeCode { get; set; }

    public int BuildingTypeID { get; set; }

    public string BuildingTypeName { get; set; }

    public string BuildingTypeShName { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // This is an exact type match, so a subclass instance is never equal to a BuildingTypeDto,
      // even with the same code.
      if (obj.GetType() != typeof(BuildingTypeDto))
        return false;
      return Equals((BuildingTypeDto)obj);
    }

    public Boolean Equals(BuildingTypeDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.BuildingTypeCode == BuildingTypeCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Because an int hashes to itself, code 5 gives 17 * 37 + 5 = 634.
        hash = hash * 37 + BuildingTypeCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// This is not an ordering. It returns -1 when obj is null or not a BuildingTypeDto, 0 when all
    /// compared fields match, and 1 otherwise.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as BuildingTypeDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.BuildingTypeCode, BuildingTypeCode), "BuildingTypeCode")
        & CheckChanges(Equals(dto.BuildingTypeID, BuildingTypeID), "BuildingTypeID")
        & CheckChanges(StringEquals(dto.BuildingTypeName, BuildingTypeName), "BuildingTypeName")
        & CheckChanges(StringEquals(dto.BuildingTypeShName, BuildingTypeShName), "BuildingTypeShName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
