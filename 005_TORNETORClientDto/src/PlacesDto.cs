/*
 * Holds one seat of an auditorium, identified by Station, AuditoriumCode, Row and Col, and moves
 * it between CSV columns, XML and integer properties that database queries read and write. Equals
 * and GetHashCode use only those four keys. CompareTo checks a wider set of fields and records
 * every field that differs in the base change list, so two places that are Equals can still report
 * a change. When an AuditoriumDto is attached, it supplies the auditorium id and, unless a name
 * was set, the display name; otherwise the stored id and the code are used. Visit and Collect pass
 * the instance to visitors and collectors by its concrete type.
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
  /// Места в аудиториях. Identity: Station, AuditoriumCode, Row, Col.
  /// </summary>
  [Serializable]
  [Description("Места в аудиториях")]
  [BulkTable(tableName: "rbd_Places", schemaName: "Places", RootTagName = "ArrayOfPlacesDto")]
  public class PlacesDto : RegionDtoBase, IEquatable<PlacesDto>, IDtoWithAuditorium, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// FieldIndex 2 puts the code after Station (1) in the CSV column order. Together with Station
    /// it forms AuditoriumSurrogateKey and half of the identity.
    /// </summary>
    [CsvColumn(Name = "Код аудитории", FieldIndex = 2)]
    public string AuditoriumCode { get; set; }

    [XmlIgnore]
    public AuditoriumsDto AuditoriumDto { get; set; }

    /// <summary> The linked auditorium's id (the import links a place to its auditorium by Station and
    /// AuditoriumCode, and the auditorium's saved id is its DtoID), else the id given </summary>
    public Guid AuditoriumId
    {
      get { return AuditoriumDto != null ? AuditoriumDto.DtoID : _auditoriumId; }
      // The setter always writes the backing field, but the getter ignores that field while
      // AuditoriumDto is attached. For example, after setting X with a linked auditorium whose
      // DtoID is Y, reading returns Y.
      set { _auditoriumId = value; }
    }
    private Guid _auditoriumId;

    [XmlIgnore]
    public AuditoriumSurrogateKey AuditoriumSurrogateKey
    {
      // A new key is built on every read from the current Station and AuditoriumCode, so it
      // follows later edits and is never cached.
      get { return new AuditoriumSurrogateKey(Station, AuditoriumCode); }
    }

    public string AuditoriumUID { get; set; }

    [Description("Место в ряду")]
    [CsvColumn(Name = "Место в ряду", FieldIndex = 4)]
    public int Col { get; set; }

    [XmlIgnore]
    public bool IsAuditoriumBroken { get; set; }

    [Description("Непригодно")]
    [CsvColumn(Name = "Непригодно", FieldIndex = 5)]
    public bool IsBad { get; set; }

    /// <summary> IsBad as the places' DTO queries select it (CAST(p.IsBad AS INTEGER) as IsBadProperty) </summary>
    [XmlIgnore]
    public int IsBadProperty { get { return IsBad ? 1 : 0; } set { IsBad = value != 0; } }

    [Description("Тип места")]
    [XmlIgnore]
    public PlaceType PlaceType { get; set; }

    /// <summary>
    /// Holds PlaceType as a raw integer for CSV and XML, because PlaceType itself is XmlIgnore. The
    /// setter casts any integer to PlaceType without checking its range.
    /// </summary>
    [CsvColumn(Name = "PlaceTypeSerialize", FieldIndex = 6)]
    public Int32 PlaceTypeSerialize
    {
      get { return (Int32)PlaceType; }
      set { PlaceType = (PlaceType)value; }
    }

    [Description("Ряд")]
    [CsvColumn(Name = "Ряд", FieldIndex = 3)]
    public int Row { get; set; }

    [CsvColumn(Name = "ППЭ", FieldIndex = 1)]
    public Guid Station { get; set; }

    public string StationUID { get; set; }

    public string UID { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String AuditoriumName
    {
      // An explicitly set name wins, then the linked auditorium's name, then the raw code. The
      // backing field is NonSerialized, so after a binary round trip an explicit name is lost and
      // the fallback applies.
      get { return _auditoriumName ?? (AuditoriumDto != null ? AuditoriumDto.AuditoriumName : AuditoriumCode); }
      set { _auditoriumName = value; }
    }
    [NonSerialized]
    private String _auditoriumName;

    [XmlIgnore]
    public Guid Id
    {
      get { return DtoID; }
    }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Requires the exact type, so an instance of a derived type never equals a PlacesDto even
      // with the same keys, and Equals stays symmetric.
      if (obj.GetType() != typeof(PlacesDto))
        return false;
      return Equals((PlacesDto)obj);
    }

    public Boolean Equals(PlacesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.Station.Equals(Station)
        && String.Equals(other.AuditoriumCode, AuditoriumCode)
        && other.Row == Row
        && other.Col == Col;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        // Mixes the same four fields as Equals, so equal places hash alike. A null code
        // contributes 0, and unchecked lets the multiply-add wrap on overflow instead of throwing.
        var hash = 17;
        hash = hash * 37 + Station.GetHashCode();
        hash = hash * 37 + (AuditoriumCode == null ? 0 : AuditoriumCode.GetHashCode());
        hash = hash * 37 + Row.GetHashCode();
        hash = hash * 37 + Col.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// This is not an ordering. It returns -1 for null or another type, 0 when every checked field
    /// matches, and 1 when any differs, leaving the captions of the differing fields in the change
    /// list.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as PlacesDto;
      if (dto == null)
        return -1;

      // Drops changes left by an earlier comparison, so only this call's differences remain
      // afterwards.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AuditoriumCode, AuditoriumCode), "Код аудитории")
        & CheckChanges(Equals(dto.AuditoriumId, AuditoriumId), "AuditoriumId")
        & CheckChanges(Equals(dto.Col, Col), "Место в ряду")
        & CheckChanges(Equals(dto.IsBad, IsBad), "Непригодно")
        & CheckChanges(Equals(dto.Row, Row), "Ряд")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Because this is statically a PlacesDto, overload resolution picks the visitor's PlacesDto
      // overload.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
