/*
 * A lookup record for education levels identified by EduTypeCode, not by EduTypeID. Equals and
 * GetHashCode use only that code, and CompareTo checks all four fields plus IsDeleted, returning
 * -1 for a foreign type, 1 on any difference and 0 when all match.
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
  /// Уровни образования. Identity: EduTypeCode.
  /// </summary>
  [Serializable]
  [Description("Уровни образования")]
  public class EducationTypesDto : DtoBase, IEquatable<EducationTypesDto>
  {
    public int EduTypeCode { get; set; }

    public int EduTypeID { get; set; }

    public string EduTypeName { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact runtime type is required, so derived instances never equal this one.
      if (obj.GetType() != typeof(EducationTypesDto))
        return false;
      return Equals((EducationTypesDto)obj);
    }

    public Boolean Equals(EducationTypesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // EduTypeID is ignored here. Records sharing a code but not an ID are Equal, while CompareTo
      // reports the ID change.
      return other.EduTypeCode == EduTypeCode;
    }

    /// <summary>
    /// Hash is 629 plus the code, for example code 4 gives 633, in line with Equals.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + EduTypeCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      // Null or another type returns -1 before ClearChanges runs.
      var dto = obj as EducationTypesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.EduTypeCode, EduTypeCode), "EduTypeCode")
        & CheckChanges(Equals(dto.EduTypeID, EduTypeID), "EduTypeID")
        & CheckChanges(StringEquals(dto.EduTypeName, EduTypeName), "EduTypeName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
