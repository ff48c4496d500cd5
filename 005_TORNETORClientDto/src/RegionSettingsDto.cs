/*
 * Holds one named setting of a region, identified by region plus setting name. Value is payload: a
 * changed value is reported by CompareTo but does not change equality or hashing.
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
  /// Настройки региона. Identity: Region, SettingName.
  /// </summary>
  [Serializable]
  [Description("Настройки региона")]
  public class RegionSettingsDto : DtoCreateDateBase, IEquatable<RegionSettingsDto>
  {
    public string SettingName { get; set; }

    public string Value { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(RegionSettingsDto))
        return false;
      return Equals((RegionSettingsDto)obj);
    }

    public Boolean Equals(RegionSettingsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // The name comparison is ordinal and case-sensitive, so "Mode" and "mode" would be two
      // distinct settings. Two null names are equal.
      return other.Region == Region
        && String.Equals(other.SettingName, SettingName);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Region.GetHashCode();
        // A null SettingName contributes 0, matching Equals, which treats two null names as equal.
        hash = hash * 37 + (SettingName == null ? 0 : SettingName.GetHashCode());
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as RegionSettingsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.SettingName, SettingName), "SettingName")
        & CheckChanges(StringEquals(dto.Value, Value), "Value")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
