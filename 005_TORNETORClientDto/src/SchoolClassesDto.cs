/*
 * Describes a class of a School in a given YearId, identified by School, SchoolClassCode and
 * YearId together. Equals and GetHashCode agree on those three keys. CompareTo checks every stored
 * field, including the keys and IsDeleted, to report whether a matched pair differs.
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
  /// Классы ОО. Identity: School, SchoolClassCode, YearId.
  /// </summary>
  [Serializable]
  [Description("Классы ОО")]
  public class SchoolClassesDto : DtoBase, IEquatable<SchoolClassesDto>
  {
    public int ClassParallel { get; set; }

    public int ClassProfile { get; set; }

    public DeleteType DeleteType { get; set; }

    public bool IsActive { get; set; }

    public Guid School { get; set; }

    public string SchoolClassCode { get; set; }

    public string SchoolClassDescription { get; set; }

    public int YearId { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SchoolClassesDto))
        return false;
      return Equals((SchoolClassesDto)obj);
    }

    public Boolean Equals(SchoolClassesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // String.Equals is ordinal and case-sensitive and treats two null codes as equal, so "5A"
      // and "5a" are different classes.
      return other.School.Equals(School)
        && String.Equals(other.SchoolClassCode, SchoolClassCode)
        && other.YearId == YearId;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + School.GetHashCode();
        // A null code contributes 0 so GetHashCode does not throw, which agrees with String.Equals
        // treating two nulls as equal.
        hash = hash * 37 + (SchoolClassCode == null ? 0 : SchoolClassCode.GetHashCode());
        // Example with School hash h, code hash c and YearId 7: ((629 + h) * 37 + c) * 37 + 7,
        // wrapping on overflow under unchecked.
        hash = hash * 37 + YearId.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 if any of the nine checks fails and 0 if none does.
    /// The result marks a change, not an order, since either operand order gives 1.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SchoolClassesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.ClassParallel, ClassParallel), "ClassParallel")
        & CheckChanges(Equals(dto.ClassProfile, ClassProfile), "ClassProfile")
        & CheckChanges(Equals(dto.DeleteType, DeleteType), "Признак удаления")
        & CheckChanges(Equals(dto.IsActive, IsActive), "Активный")
        & CheckChanges(Equals(dto.School, School), "ОО")
        & CheckChanges(StringEquals(dto.SchoolClassCode, SchoolClassCode), "SchoolClassCode")
        & CheckChanges(StringEquals(dto.SchoolClassDescription, SchoolClassDescription), "SchoolClassDescription")
        & CheckChanges(Equals(dto.YearId, YearId), "YearId")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
