/*
 * Describes a kind keyed by SchoolKindCode, which alone drives Equals and GetHashCode. CompareTo
 * checks the stored fields to report whether two matched records differ.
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
  /// Виды ОО. Identity: SchoolKindCode.
  /// </summary>
  [Serializable]
  [Description("Виды ОО")]
  public class SchoolKindsDto : DtoBase, IEquatable<SchoolKindsDto>
  {
    public int SchoolKindCode { get; set; }

    public short SchoolKindID { get; set; }

    public string SchoolKindName { get; set; }

    /// <summary>
    /// Not serialized to XML and not compared, so it may disagree with SchoolTypeID without
    /// CompareTo noticing.
    /// </summary>
    [XmlIgnore]
    public SchoolTypesDto SchoolTypeDto { get; set; }

    public int SchoolTypeID { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SchoolKindsDto))
        return false;
      return Equals((SchoolKindsDto)obj);
    }

    public Boolean Equals(SchoolKindsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Two records with the same code but a different SchoolKindID or name are equal here; only
      // CompareTo separates them.
      return other.SchoolKindCode == SchoolKindCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // SchoolKindCode 3 gives 17 * 37 + 3 = 632, since an int hashes to itself.
        hash = hash * 37 + SchoolKindCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, and 1 if SchoolKindCode, SchoolKindID, SchoolKindName,
    /// SchoolTypeID, SortBy or IsDeleted differ. Otherwise it returns 0.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SchoolKindsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SchoolKindCode, SchoolKindCode), "SchoolKindCode")
        & CheckChanges(Equals(dto.SchoolKindID, SchoolKindID), "SchoolKindID")
        & CheckChanges(StringEquals(dto.SchoolKindName, SchoolKindName), "SchoolKindName")
        & CheckChanges(Equals(dto.SchoolTypeID, SchoolTypeID), "SchoolTypeID")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
