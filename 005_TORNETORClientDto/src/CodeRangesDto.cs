/*
 * Holds a code range record identified by the triple CodeRangeType, CodeRangeOwner and StartCode.
 * EndCode, CurrentCode and the nullable Guid fields are content, not identity. Equals and
 * GetHashCode combine the three key fields. CompareTo also compares the inherited Region and
 * IsDeleted, so it sees changes that equality ignores.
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
  /// Диапазоны кодов. Identity: CodeRangeType, CodeRangeOwner, StartCode.
  /// </summary>
  [Serializable]
  [Description("Диапазоны кодов")]
  public class CodeRangesDto : DtoCreateDateBase, IEquatable<CodeRangesDto>
  {
    public int CodeRangeOwner { get; set; }

    public int CodeRangeType { get; set; }

    public long CurrentCode { get; set; }

    /// <summary>
    /// Nullable. CompareTo treats two nulls as equal and null against a value as a change, because
    /// static Equals accepts null on either side.
    /// </summary>
    public Guid? CurrentRegion { get; set; }

    public long EndCode { get; set; }

    public Guid? Government { get; set; }

    public Guid? ParentCodeRange { get; set; }

    public Guid? School { get; set; }

    public long StartCode { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(CodeRangesDto))
        return false;
      return Equals((CodeRangesDto)obj);
    }

    public Boolean Equals(CodeRangesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Region is not part of identity, though CompareTo checks it. Records in different regions
      // with the same type, owner and start code are equal.
      return other.CodeRangeType == CodeRangeType
        && other.CodeRangeOwner == CodeRangeOwner
        && other.StartCode == StartCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + CodeRangeType.GetHashCode();
        hash = hash * 37 + CodeRangeOwner.GetHashCode();
        // For type 1, owner 2 and StartCode 100: (629 + 1) * 37 + 2 = 23312, then 23312 * 37 =
        // 862544. A long hashes as its low 32 bits XOR its high 32 bits, so 100 adds 100, giving
        // 862644.
        hash = hash * 37 + StartCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 0 when all eleven checks pass, otherwise 1.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as CodeRangesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.CodeRangeOwner, CodeRangeOwner), "CodeRangeOwner")
        & CheckChanges(Equals(dto.CodeRangeType, CodeRangeType), "CodeRangeType")
        & CheckChanges(Equals(dto.CurrentCode, CurrentCode), "CurrentCode")
        & CheckChanges(Equals(dto.CurrentRegion, CurrentRegion), "CurrentRegion")
        & CheckChanges(Equals(dto.EndCode, EndCode), "EndCode")
        & CheckChanges(Equals(dto.Government, Government), "МСУ")
        & CheckChanges(Equals(dto.ParentCodeRange, ParentCodeRange), "ParentCodeRange")
        & CheckChanges(Equals(dto.School, School), "ОО")
        & CheckChanges(Equals(dto.StartCode, StartCode), "StartCode")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
