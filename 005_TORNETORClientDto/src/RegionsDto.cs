/*
 * Describes one region, identified by its REGION number alone. The name only matters to CompareTo,
 * which returns 1 when number, name or deletion flag differ.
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
  /// Регионы. Identity: REGION.
  /// </summary>
  [Serializable]
  [Description("Регионы")]
  public class RegionsDto : DtoBase, IEquatable<RegionsDto>
  {
    public int REGION { get; set; }

    public string RegionName { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(RegionsDto))
        return false;
      return Equals((RegionsDto)obj);
    }

    public Boolean Equals(RegionsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // A renamed region is still equal to its old copy, because only REGION is compared.
      return other.REGION == REGION;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // For REGION 77 the hash is 17*37 + 77 = 706, since an int hashes to itself.
        hash = hash * 37 + REGION.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as RegionsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.REGION, REGION), "REGION")
        & CheckChanges(StringEquals(dto.RegionName, RegionName), "RegionName")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
