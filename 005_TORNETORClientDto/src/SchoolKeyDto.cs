/*
 * Holds a school code and name with creation and update times. SchoolCode alone is the identity
 * used by Equals and GetHashCode, and CompareTo reports whether any stored field, including both
 * timestamps, differs.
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
  /// ОО ключа. Identity: SchoolCode.
  /// </summary>
  [Serializable]
  [Description("ОО ключа")]
  public class SchoolKeyDto : DtoBase, IEquatable<SchoolKeyDto>
  {
    public DateTime CreateDate { get; set; }

    public int SchoolCode { get; set; }

    public string SchoolName { get; set; }

    public DateTime UpdateDate { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SchoolKeyDto))
        return false;
      return Equals((SchoolKeyDto)obj);
    }

    public Boolean Equals(SchoolKeyDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Two records with the same SchoolCode but different names or times are equal here; only
      // CompareTo tells them apart.
      return other.SchoolCode == SchoolCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // An int hashes to its own value, so SchoolCode 105 gives 17 * 37 + 105 = 734.
        hash = hash * 37 + SchoolCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Because CreateDate and UpdateDate are compared, two copies differing only in a timestamp
    /// return 1 even though Equals holds.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SchoolKeyDto;
      if (dto == null)
        return -1;

      // Runs before the checks so the recorded changes belong to this comparison alone.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.CreateDate, CreateDate), "Дата-время создания")
        & CheckChanges(Equals(dto.SchoolCode, SchoolCode), "Код ОО")
        & CheckChanges(StringEquals(dto.SchoolName, SchoolName), "Наименование ОО")
        & CheckChanges(Equals(dto.UpdateDate, UpdateDate), "Дата-время изменения")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
