/*
 * Holds one requisite of a region, identified by region plus requisite type. RequisiteDetail is
 * the payload. It appears only in change detection and never in equality or hashing. CompareTo
 * returns 1 when region, detail, type or deletion flag differ.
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
  /// Реквизиты региона. Identity: Region, RequisiteType.
  /// </summary>
  [Serializable]
  [Description("Реквизиты региона")]
  public class RegionRequisitesDto : DtoCreateDateBase, IEquatable<RegionRequisitesDto>
  {
    public string RequisiteDetail { get; set; }

    public RequisiteTypes RequisiteType { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(RegionRequisitesDto))
        return false;
      return Equals((RegionRequisitesDto)obj);
    }

    public Boolean Equals(RegionRequisitesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // The detail text is excluded, so editing a requisite's value keeps the record's identity.
      return other.Region == Region
        && other.RequisiteType.Equals(RequisiteType);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Region.GetHashCode();
        // An enum hashes through its underlying value, so two records with the same region and
        // type always share a hash.
        hash = hash * 37 + RequisiteType.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as RegionRequisitesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.RequisiteDetail, RequisiteDetail), "RequisiteDetail")
        & CheckChanges(Equals(dto.RequisiteType, RequisiteType), "RequisiteType")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
