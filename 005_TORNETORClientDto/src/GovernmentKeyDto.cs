/*
 * Describes a local government unit tied to a key, identified by GovernmentCode alone. It derives
 * straight from DtoBase, so it carries no region and has no Visit or Collect of its own. A Visit
 * on it falls to the DtoBase one, which throws NotSupportedException.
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
  /// МСУ ключа. Identity: GovernmentCode.
  /// </summary>
  [Serializable]
  [Description("МСУ ключа")]
  public class GovernmentKeyDto : DtoBase, IEquatable<GovernmentKeyDto>
  {
    public DateTime CreateDate { get; set; }

    public int GovernmentCode { get; set; }

    public string GovernmentName { get; set; }

    public DateTime UpdateDate { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(GovernmentKeyDto))
        return false;
      return Equals((GovernmentKeyDto)obj);
    }

    public Boolean Equals(GovernmentKeyDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Name and dates are ignored here, unlike in CompareTo.
      return other.GovernmentCode == GovernmentCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // An int hashes to its own value, so code 105 gives 17 * 37 + 105 = 734.
        hash = hash * 37 + GovernmentCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as GovernmentKeyDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.CreateDate, CreateDate), "Дата-время создания")
        & CheckChanges(Equals(dto.GovernmentCode, GovernmentCode), "Код МСУ")
        & CheckChanges(StringEquals(dto.GovernmentName, GovernmentName), "Наименование МСУ")
        & CheckChanges(Equals(dto.UpdateDate, UpdateDate), "Дата-время изменения")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
