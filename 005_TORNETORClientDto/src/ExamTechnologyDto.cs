/*
 * A lookup record for exam technologies identified by TechnologyCode alone. Equality and hashing
 * ignore TechnologyID, the name, sort order and the IsSpecial flag. CompareTo checks all of these
 * plus IsDeleted and returns -1 for another type, 1 on any difference and 0 otherwise.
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
  /// Технологии проведения экзаменов. Identity: TechnologyCode.
  /// </summary>
  [Serializable]
  [Description("Технологии проведения экзаменов")]
  public class ExamTechnologyDto : DtoBase, IEquatable<ExamTechnologyDto>
  {
    public bool IsSpecial { get; set; }

    public int SortBy { get; set; }

    public int TechnologyCode { get; set; }

    public int TechnologyID { get; set; }

    public string TechnologyName { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact runtime type is required, so derived instances never equal this one.
      if (obj.GetType() != typeof(ExamTechnologyDto))
        return false;
      return Equals((ExamTechnologyDto)obj);
    }

    public Boolean Equals(ExamTechnologyDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Two records with the same code but a different IsSpecial flag are Equal here, while
      // CompareTo returns 1 for them.
      return other.TechnologyCode == TechnologyCode;
    }

    /// <summary>
    /// Hash is 629 plus the code, for example code 2 gives 631, which agrees with Equals.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + TechnologyCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      // A null or foreign obj fails the cast and returns -1, leaving the recorded changes
      // untouched.
      var dto = obj as ExamTechnologyDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.IsSpecial, IsSpecial), "IsSpecial")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(Equals(dto.TechnologyCode, TechnologyCode), "TechnologyCode")
        & CheckChanges(Equals(dto.TechnologyID, TechnologyID), "TechnologyID")
        & CheckChanges(StringEquals(dto.TechnologyName, TechnologyName), "TechnologyName")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
