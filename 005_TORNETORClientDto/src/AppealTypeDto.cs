/*
 * Holds a reference entry for an appeal type whose identity is AppealTypeCode only. Equals and
 * GetHashCode read just that code and ignore AppealTypeID, the name and SortBy. CompareTo runs all
 * four fields and the deletion flag through CheckChanges and returns 0 for identical content, 1
 * for any difference and -1 for a null or foreign argument.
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
  /// Типы апелляций. Identity: AppealTypeCode.
  /// </summary>
  [Serializable]
  [Description("Типы апелляций")]
  public class AppealTypeDto : DtoBase, IEquatable<AppealTypeDto>
  {
    public int AppealTypeCode { get; set; }

    public int AppealTypeID { get; set; }

    public string AppealTypeName { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(AppealTypeDto))
        return false;
      return Equals((AppealTypeDto)obj);
    }

    public Boolean Equals(AppealTypeDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.AppealTypeCode == AppealTypeCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // For code 1 the result is 17 * 37 + 1 = 630.
        hash = hash * 37 + AppealTypeCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Two entries that Equals treats as the same can still give 1 here, for example when only
    /// SortBy differs.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AppealTypeDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.AppealTypeCode, AppealTypeCode), "AppealTypeCode")
        & CheckChanges(Equals(dto.AppealTypeID, AppealTypeID), "AppealTypeID")
        & CheckChanges(StringEquals(dto.AppealTypeName, AppealTypeName), "AppealTypeName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
