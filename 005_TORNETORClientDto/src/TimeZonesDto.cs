/*
 * Holds one time-zone record, identified by TimeZoneCode for Equals and GetHashCode. CompareTo
 * walks all five properties and IsDeleted, returning 1 when any differ, 0 when none do, and -1
 * when given null or another type.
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
  /// Часовые пояса. Identity: TimeZoneCode.
  /// </summary>
  [Serializable]
  [Description("Часовые пояса")]
  public class TimeZonesDto : DtoBase, IEquatable<TimeZonesDto>
  {
    public int SortBy { get; set; }

    public int TimeZoneCode { get; set; }

    public int TimeZoneID { get; set; }

    public string TimeZoneName { get; set; }

    /// <summary>
    /// Stored as a decimal, so the boxed equality in CompareTo treats 3.5 and 3.50 as the same
    /// value.
    /// </summary>
    public decimal TimeZoneNum { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // An instance of a derived type fails this exact-type test and is never equal.
      if (obj.GetType() != typeof(TimeZonesDto))
        return false;
      return Equals((TimeZonesDto)obj);
    }

    public Boolean Equals(TimeZonesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.TimeZoneCode == TimeZoneCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // TimeZoneCode 10 gives 17*37+10 = 639. A code near Int32.MaxValue wraps under unchecked
        // rather than throwing OverflowException.
        hash = hash * 37 + TimeZoneCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as TimeZonesDto;
      // A null argument lands here too, because the as cast yields null.
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(Equals(dto.TimeZoneCode, TimeZoneCode), "TimeZoneCode")
        & CheckChanges(Equals(dto.TimeZoneID, TimeZoneID), "TimeZoneID")
        & CheckChanges(StringEquals(dto.TimeZoneName, TimeZoneName), "TimeZoneName")
        & CheckChanges(Equals(dto.TimeZoneNum, TimeZoneNum), "TimeZoneNum")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
