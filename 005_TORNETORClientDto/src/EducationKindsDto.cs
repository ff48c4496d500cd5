/*
 * A lookup record for education kinds identified by EduKindCode, not by EduKindID. Equality and
 * hashing use only that code, while CompareTo checks all four fields and IsDeleted for
 * differences, returning -1 for a foreign type, 1 on any difference and 0 otherwise.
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
  /// Виды образования. Identity: EduKindCode.
  /// </summary>
  [Serializable]
  [Description("Виды образования")]
  public class EducationKindsDto : DtoBase, IEquatable<EducationKindsDto>
  {
    public int EduKindCode { get; set; }

    public int EduKindID { get; set; }

    public string EduKindName { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact runtime type is required, so derived instances never equal this one.
      if (obj.GetType() != typeof(EducationKindsDto))
        return false;
      return Equals((EducationKindsDto)obj);
    }

    public Boolean Equals(EducationKindsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // EduKindID is ignored here. Records with the same code and different IDs are Equal, yet
      // CompareTo still returns 1 for them.
      return other.EduKindCode == EduKindCode;
    }

    /// <summary>
    /// Hash is 629 plus the code, for example code 3 gives 632, which keeps it consistent with
    /// Equals.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + EduKindCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      // Null or another type returns -1 before any recorded changes are cleared.
      var dto = obj as EducationKindsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.EduKindCode, EduKindCode), "EduKindCode")
        & CheckChanges(Equals(dto.EduKindID, EduKindID), "EduKindID")
        & CheckChanges(StringEquals(dto.EduKindName, EduKindName), "EduKindName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
