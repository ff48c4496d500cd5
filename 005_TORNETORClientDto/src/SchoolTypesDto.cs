/*
 * Describes a school type keyed by SchoolTypeCode. Equals and GetHashCode use that code alone, and
 * CompareTo compares the stored fields to report whether two matched records differ.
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
  /// Типы ОО. Identity: SchoolTypeCode.
  /// </summary>
  [Serializable]
  [Description("Типы ОО")]
  public class SchoolTypesDto : DtoBase, IEquatable<SchoolTypesDto>
  {
    public int SchoolTypeCode { get; set; }

    public int SchoolTypeID { get; set; }

    public string SchoolTypeName { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SchoolTypesDto))
        return false;
      return Equals((SchoolTypesDto)obj);
    }

    public Boolean Equals(SchoolTypesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // The same code means equal, even if SchoolTypeID or SchoolTypeName differ.
      return other.SchoolTypeCode == SchoolTypeCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // SchoolTypeCode 2 gives 17 * 37 + 2 = 631; unchecked makes larger values wrap rather than
        // throw.
        hash = hash * 37 + SchoolTypeCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 if SchoolTypeCode, SchoolTypeID, SchoolTypeName,
    /// SortBy or IsDeleted differ, and 0 otherwise.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SchoolTypesDto;
      if (dto == null)
        return -1;

      // Runs before the checks so the recorded changes belong to this comparison alone.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SchoolTypeCode, SchoolTypeCode), "SchoolTypeCode")
        & CheckChanges(Equals(dto.SchoolTypeID, SchoolTypeID), "SchoolTypeID")
        & CheckChanges(StringEquals(dto.SchoolTypeName, SchoolTypeName), "SchoolTypeName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
