/*
 * Describes one schema version, identified by a decimal SchemeVersionID. The type code and date
 * are payload checked only by CompareTo. CompareTo returns 1 when type code, date text, version or
 * deletion flag differ.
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
  /// Версии схемы. Identity: SchemeVersionID.
  /// </summary>
  [Serializable]
  [Description("Версии схемы")]
  public class SchemeVersionsDto : DtoBase, IEquatable<SchemeVersionsDto>
  {
    public int SchemeTypeCode { get; set; }

    /// <summary>
    /// The date is kept as text and compared as a string, so two spellings of the same date count
    /// as a change.
    /// </summary>
    public string SchemeVersionDate { get; set; }

    public decimal SchemeVersionID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SchemeVersionsDto))
        return false;
      return Equals((SchemeVersionsDto)obj);
    }

    public Boolean Equals(SchemeVersionsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Decimal equality ignores trailing zeros, so versions 2.0 and 2.00 are the same record.
      return other.SchemeVersionID == SchemeVersionID;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Equal decimals hash alike whatever their scale, so 2.0 and 2.00 land in the same bucket
        // as Equals requires.
        hash = hash * 37 + SchemeVersionID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SchemeVersionsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SchemeTypeCode, SchemeTypeCode), "SchemeTypeCode")
        & CheckChanges(StringEquals(dto.SchemeVersionDate, SchemeVersionDate), "SchemeVersionDate")
        & CheckChanges(Equals(dto.SchemeVersionID, SchemeVersionID), "SchemeVersionID")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
