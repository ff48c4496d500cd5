/*
 * Holds one address record as plain settable properties, with integer codes for building,
 * locality, street, township and OCATO. Those codes are written to XML, while the matching lookup
 * objects marked XmlIgnore are not. Equals and GetHashCode rest on DtoID alone. CompareTo instead
 * runs every content field through CheckChanges after ClearChanges and returns 0 when nothing
 * differs, 1 when something does and -1 for a non-address argument. Visit and Collect hand the
 * object to a visitor or collector so that their AddressDto overload runs, and Clone returns a
 * shallow copy.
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
  /// Адреса. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Адреса")]
  [BulkTable(tableName: "rbd_Address", schemaName: "Address", RootTagName = "ArrayOfAddressDto")]
  public class AddressDto : DtoCreateDateBase, IEquatable<AddressDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string BuildingNumber { get; set; }

    public int BuildingType { get; set; }

    /// <summary>
    /// XmlIgnore keeps this lookup object out of XML, so only the BuildingType code travels with
    /// the record.
    /// </summary>
    [XmlIgnore]
    public BuildingTypeDto BuildingTypeDto { get; set; }

    [XmlIgnore]
    public bool IsTownshipBroken { get; set; }

    public string LocalityName { get; set; }

    public int LocalityType { get; set; }

    [XmlIgnore]
    public LocalityTypeDto LocalityTypeDto { get; set; }

    public int OCATO { get; set; }

    [XmlIgnore]
    public RegionsDto RegionDto { get; set; }

    public string StreetName { get; set; }

    public int StreetType { get; set; }

    [XmlIgnore]
    public StreetTypeDto StreetTypeDto { get; set; }

    public int Township { get; set; }

    [XmlIgnore]
    public TownshipsDto TownshipDto { get; set; }

    public string UID { get; set; }

    public string ZipCode { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // This is an exact type test, so an instance of a derived class never equals an AddressDto,
      // and Equals stays symmetric in both directions.
      if (obj.GetType() != typeof(AddressDto))
        return false;
      return Equals((AddressDto)obj);
    }

    public Boolean Equals(AddressDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // With one key the result is 17 * 37 + h = 629 + h, where h is DtoID.GetHashCode(). The
        // unchecked block lets a large sum wrap around instead of throwing.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// This does not order records. It only says whether the content matches. DtoID and UID are not
    /// compared, so two records with different ids but equal fields give 0.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AddressDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.BuildingNumber, BuildingNumber), "Дом")
        & CheckChanges(Equals(dto.BuildingType, BuildingType), "BuildingType")
        & CheckChanges(StringEquals(dto.LocalityName, LocalityName), "Населённый пункт")
        & CheckChanges(Equals(dto.LocalityType, LocalityType), "LocalityType")
        & CheckChanges(Equals(dto.OCATO, OCATO), "OCATO")
        & CheckChanges(StringEquals(dto.StreetName, StreetName), "Улица")
        & CheckChanges(Equals(dto.StreetType, StreetType), "StreetType")
        & CheckChanges(Equals(dto.Township, Township), "Населённый пункт")
        & CheckChanges(StringEquals(dto.ZipCode, ZipCode), "Индекс")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // This gives double dispatch: the call is bound to the visitor's AddressDto overload at
      // compile time.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }

    public Object Clone()
    {
      // MemberwiseClone is shallow, so the clone shares lookup objects such as TownshipDto and
      // RegionDto with the original.
      return MemberwiseClone();
    }
  }
}
