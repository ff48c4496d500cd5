/*
 * Holds a reference entry for an appeal condition whose identity is AppealConditionCode alone. The
 * AppealTypeCode it stores links it to an appeal type but takes no part in identity. Equals and
 * GetHashCode read only the condition code. CompareTo runs each stored field and the deletion flag
 * through CheckChanges and returns 0 when nothing differs, 1 when something does and -1 for a null
 * or foreign argument.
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
  /// Состояния апелляций. Identity: AppealConditionCode.
  /// </summary>
  [Serializable]
  [Description("Состояния апелляций")]
  public class AppealConditionDto : DtoBase, IEquatable<AppealConditionDto>
  {
    public int AppealConditionCode { get; set; }

    public int AppealConditionID { get; set; }

    public string AppealConditionName { get; set; }

    public int AppealTypeCode { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(AppealConditionDto))
        return false;
      return Equals((AppealConditionDto)obj);
    }

    public Boolean Equals(AppealConditionDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // AppealTypeCode is ignored here, so the same condition code under two appeal types counts
      // as equal and hashes the same.
      return other.AppealConditionCode == AppealConditionCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // For code 2 the result is 17 * 37 + 2 = 631.
        hash = hash * 37 + AppealConditionCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Unlike Equals, this also compares AppealTypeCode, ID, name and SortBy, so equal objects can
    /// still report 1.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AppealConditionDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.AppealConditionCode, AppealConditionCode), "AppealConditionCode")
        & CheckChanges(Equals(dto.AppealConditionID, AppealConditionID), "AppealConditionID")
        & CheckChanges(StringEquals(dto.AppealConditionName, AppealConditionName), "AppealConditionName")
        & CheckChanges(Equals(dto.AppealTypeCode, AppealTypeCode), "AppealTypeCode")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
