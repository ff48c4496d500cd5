/*
 * Property value of a participant, stored per region, whose identity is the pair Participant and
 * Property, so a set holds at most one value per participant and property kind. It carries a CSV
 * column mapping, a bulk table mapping and visitor and collector hooks. CompareTo checks region,
 * value, participant and property kind for changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LINQtoCSV;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Свойства участников. Identity: Participant, Property.
  /// </summary>
  [Serializable]
  [Description("Свойства участников")]
  [BulkTable(tableName: "rbd_ParticipantProperties", schemaName: "ParticipantProperties", RootTagName = "ArrayOfParticipantPropertiesDto")]
  public class ParticipantPropertiesDto : RegionDtoBase, IEquatable<ParticipantPropertiesDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    [CsvColumn(Name = "Регион", FieldIndex = 7)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Значение свойства", FieldIndex = 3)]
    public string PValue { get; set; }

    [CsvColumn(Name = "Участник", FieldIndex = 4)]
    public Guid Participant { get; set; }

    [CsvColumn(Name = "ParticipantUID", FieldIndex = 5)]
    public string ParticipantUID { get; set; }

    /// <summary>
    /// PropertyProperty mirrors this enum as an int. The casts in either direction do no range
    /// check, so an int outside the enum is stored as it is.
    /// </summary>
    [CsvColumn(Name = "Свойство", FieldIndex = 6)]
    public ParticipantPropopertyType Property { get; set; }

    [XmlIgnore]
    public Int32 PropertyProperty
    {
      get { return (Int32)Property; }
      set { Property = (ParticipantPropopertyType)value; }
    }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantPropertiesDto))
        return false;
      return Equals((ParticipantPropertiesDto)obj);
    }

    public Boolean Equals(ParticipantPropertiesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // DtoID and Region are ignored, so records for the same participant and property kind are
      // equal even with different ids.
      return other.Participant.Equals(Participant)
        && other.Property.Equals(Property);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // The Participant hash and the enum hash combine as (17*37 + h1)*37 + h2 in unchecked
        // arithmetic, so order matters and overflow wraps.
        hash = hash * 37 + Participant.GetHashCode();
        hash = hash * 37 + Property.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 on any difference, and 0 otherwise. ParticipantUID
    /// and UID are not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantPropertiesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.PValue, PValue), "Значение свойства")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
        & CheckChanges(Equals(dto.Property, Property), "Свойство")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    /// <summary>
    /// Like Visit, this passes itself with its static type so the collector's matching overload
    /// runs.
    /// </summary>
    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
