/*
 * Stores one typed property of a station: an optional date and a string value. The record is keyed
 * by station and property type, so two records for the same station and type count as the same
 * record. CompareTo also checks value, date, region and the deleted flag, so an incoming copy with
 * a new value is equal to the stored one yet reported as changed.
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
  /// Свойства ППЭ. Identity: Station, PropertyType.
  /// </summary>
  [Serializable]
  [Description("Свойства ППЭ")]
  [BulkTable(tableName: "rbd_StationProperties", schemaName: "StationProperties", RootTagName = "ArrayOfStationPropertiesDto")]
  public class StationPropertiesDto : DtoCreateDateBase, IEquatable<StationPropertiesDto>, IDtoWithStation, IUidableDto, IDtoProcessorAccepter
  {
    /// <summary>
    /// Null when the property carries no date. The static Equals used in CompareTo treats two nulls
    /// as a match.
    /// </summary>
    public DateTime? PropertyDate { get; set; }

    public StationPropertyType PropertyType { get; set; }

    public string PropertyValue { get; set; }

    public Guid Station { get; set; }

    public string UID { get; set; }

    [XmlIgnore]
    public StationsDto StationDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(StationPropertiesDto))
        return false;
      return Equals((StationPropertiesDto)obj);
    }

    public Boolean Equals(StationPropertiesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Value and date are left out, so a changed value never breaks equality or moves the record
      // to another hash bucket.
      return other.Station.Equals(Station)
        && other.PropertyType.Equals(PropertyType);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Combines the two key fields in the same order as Equals, starting from 17 with a factor
        // of 37; unchecked lets overflow wrap.
        hash = hash * 37 + Station.GetHashCode();
        hash = hash * 37 + PropertyType.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 if region, date, type, value, station or deleted flag
    /// differs, and 0 otherwise, recording each differing field by name.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationPropertiesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.PropertyDate, PropertyDate), "Дата")
        & CheckChanges(Equals(dto.PropertyType, PropertyType), "Свойство")
        & CheckChanges(StringEquals(dto.PropertyValue, PropertyValue), "Значение свойства")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Double dispatch to the visitor overload for this class.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }
  }
}
