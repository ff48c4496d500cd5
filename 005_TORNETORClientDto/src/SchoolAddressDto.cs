/*
 * Links a School GUID to an Address GUID under an AddressType, for XML transfer and bulk table
 * loading. Equals and GetHashCode use only School and AddressType, so two rows for the same school
 * and type match even when Address differs. CompareTo then compares the data fields of such a
 * matched pair and reports 1 when any differ. Visit and Collect hand the object to the visitor or
 * collector overload for this class.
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
  /// Адреса ОО. Identity: School, AddressType.
  /// </summary>
  [Serializable]
  [Description("Адреса ОО")]
  [BulkTable(tableName: "rbd_SchoolAddress", schemaName: "SchoolAddress", RootTagName = "ArrayOfSchoolAddressDto")]
  public class SchoolAddressDto : DtoCreateDateBase, IEquatable<SchoolAddressDto>, IDtoWithAddress, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public Guid Address { get; set; }

    /// <summary>
    /// Not serialized to XML and not read by Equals, GetHashCode or CompareTo, so filling it
    /// changes neither matching nor change detection.
    /// </summary>
    [XmlIgnore]
    public AddressDto AddressDto { get; set; }

    public int AddressKind { get; set; }

    /// <summary> Адрес текстом (составляется при загрузке) </summary>
    [XmlIgnore]
    public string AddressDescription { get; set; }

    public int AddressType { get; set; }

    public string AddressUID { get; set; }

    public Guid School { get; set; }

    public string SchoolUID { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // The exact-type test keeps a derived instance from ever equalling this one, so Equals stays
      // symmetric.
      if (obj.GetType() != typeof(SchoolAddressDto))
        return false;
      return Equals((SchoolAddressDto)obj);
    }

    public Boolean Equals(SchoolAddressDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.School.Equals(School)
        && other.AddressType == AddressType;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Each key is folded in as hash * 37 + key; unchecked lets the product wrap on overflow
        // instead of throwing.
        hash = hash * 37 + School.GetHashCode();
        hash = hash * 37 + AddressType.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 if any listed field differs and 0 otherwise.
    /// AddressUID, SchoolUID, UID and AddressDescription are not compared, so they never count as a
    /// change.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SchoolAddressDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Address, Address), "Адрес")
        & CheckChanges(Equals(dto.AddressKind, AddressKind), "AddressKind")
        & CheckChanges(Equals(dto.AddressType, AddressType), "AddressType")
        & CheckChanges(Equals(dto.School, School), "ОО")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Passing this with its static type selects the visitor's SchoolAddressDto overload, giving
    /// double dispatch without casts.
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
