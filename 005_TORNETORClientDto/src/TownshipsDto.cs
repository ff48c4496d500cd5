/*
 * Holds one settlement record built on RegionDtoBase, whose Region takes part in CompareTo but not
 * in identity. Equals and GetHashCode rest on TownshipID only, so the same settlement under two
 * regions counts as equal. CompareTo returns 1 when Region, OCATO, TimeZone, TownshipID,
 * TownshipName or IsDeleted differ, 0 when all match, and -1 for null or another type.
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
  /// Населённые пункты. Identity: TownshipID.
  /// </summary>
  [Serializable]
  [Description("Населённые пункты")]
  public class TownshipsDto : RegionDtoBase, IEquatable<TownshipsDto>
  {
    public int OCATO { get; set; }

    /// <summary>
    /// This is nullable. In CompareTo, object.Equals gives true for two empty values and false for
    /// an empty value against any number.
    /// </summary>
    public int? TimeZone { get; set; }

    public int TownshipID { get; set; }

    public string TownshipName { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(TownshipsDto))
        return false;
      return Equals((TownshipsDto)obj);
    }

    public Boolean Equals(TownshipsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.TownshipID == TownshipID;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // TownshipID 100 hashes to 17*37+100 = 729.
        hash = hash * 37 + TownshipID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as TownshipsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.OCATO, OCATO), "OCATO")
        & CheckChanges(Equals(dto.TimeZone, TimeZone), "TimeZone")
        & CheckChanges(Equals(dto.TownshipID, TownshipID), "TownshipID")
        & CheckChanges(StringEquals(dto.TownshipName, TownshipName), "TownshipName")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
