/*
 * A serializable record that links a region Guid to an address Guid under an integer address type.
 * Its identity is the pair CurrentRegion plus AddressType, so a region can hold one such record
 * per address type under Equals and hashing. CompareTo checks the stored fields for differences
 * and returns -1, 0 or 1. Visit and Collect dispatch the instance to visitor and collector
 * overloads for this type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Адреса региона. Identity: CurrentRegion, AddressType.
  /// </summary>
  [Serializable]
  [Description("Адреса региона")]
  [BulkTable(tableName: "rbd_CurrentRegionAddress", schemaName: "CurrentRegionAddress", RootTagName = "ArrayOfCurrentRegionAddressDto")]
  public class CurrentRegionAddressDto : DtoCreateDateBase, IEquatable<CurrentRegionAddressDto>, IDtoWithAddress, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public Guid Address { get; set; }

    /// <summary>
    /// Not written by the XML serializer and not checked in CompareTo, so it must be filled again
    /// after deserialization if a caller needs it.
    /// </summary>
    [XmlIgnore]
    public AddressDto AddressDto { get; set; }

    public int AddressType { get; set; }

    public string AddressUID { get; set; }

    public Guid CurrentRegion { get; set; }

    public string UID { get; set; }

    public string AddressDescription { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact type match is required, so derived instances are never equal to this type.
      if (obj.GetType() != typeof(CurrentRegionAddressDto))
        return false;
      return Equals((CurrentRegionAddressDto)obj);
    }

    public Boolean Equals(CurrentRegionAddressDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Address itself is not part of identity. Two records for the same region and type with
      // different addresses are Equal, but CompareTo reports the difference.
      return other.CurrentRegion.Equals(CurrentRegion)
        && other.AddressType == AddressType;
    }

    /// <summary>
    /// Mixes both identity fields in order. For an AddressType of 2 and a region hash h, the result
    /// is (629 + h) * 37 + 2, which wraps on overflow under unchecked.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + CurrentRegion.GetHashCode();
        hash = hash * 37 + AddressType.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as CurrentRegionAddressDto;
      if (dto == null)
        return -1;

      // AddressUID, UID and AddressDto are left out of the checks below, so changes to them alone
      // yield 0.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Address, Address), "Адрес")
        & CheckChanges(Equals(dto.AddressType, AddressType), "AddressType")
        & CheckChanges(Equals(dto.CurrentRegion, CurrentRegion), "CurrentRegion")
        & CheckChanges(StringEquals(dto.AddressDescription, AddressDescription), "AddressDescription")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Hands this instance to the visitor's overload for this type and returns whatever it returns.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
