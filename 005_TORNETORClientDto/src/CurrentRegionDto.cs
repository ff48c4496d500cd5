/*
 * A serializable region record identified by the integer Region alone, with contact text fields
 * laid out for CSV through LINQtoCSV column attributes. DtoID and Region are overridden only to
 * attach CSV and XML attributes; their values stay in the base class. A lazily created list of
 * region addresses rides along but is excluded from XML and from the change check. CompareTo
 * compares the region number and every text field, returning -1 for a foreign type, 1 on any
 * difference and 0 otherwise. Visit and Collect dispatch to the overloads for this type.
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
  /// Регион. Identity: Region.
  /// </summary>
  [Serializable]
  [Description("Регион")]
  [BulkTable(tableName: "rbd_CurrentRegion", schemaName: "CurrentRegion", RootTagName = "ArrayOfCurrentRegionDto")]
  public class CurrentRegionDto : RegionDtoBase, IEquatable<CurrentRegionDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// The getter and setter pass straight through to the base property, so this override only adds
    /// the CSV column attribute at FieldIndex 1.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    /// <summary>
    /// FieldIndex 13 orders Region between RCOIEMails (12) and VALNORENAddress (14) in the CSV
    /// layout. XmlElement makes the XML serializer write it as an element.
    /// </summary>
    [CsvColumn(Name = "Регион", FieldIndex = 13)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    /// <summary>
    /// Never returns null. The first get creates an empty list and keeps it, and assigning null
    /// makes the next get create a fresh empty list. Excluded from XML and from CompareTo, so it
    /// must be refilled after deserialization.
    /// </summary>
    [XmlIgnore]
    public List<CurrentRegionAddressDto> CurrentRegionAddress
    {
      get { return _currentRegionAddress ?? (_currentRegionAddress = new List<CurrentRegionAddressDto>()); }
      set { _currentRegionAddress = value; }
    }
    /// <summary>
    /// Backing field for the lazy list; null until first read or after a null assignment.
    /// </summary>
    private List<CurrentRegionAddressDto> _currentRegionAddress;

    /// <summary>
    /// LINQtoCSV uses FieldIndex to order columns. The text fields here run from 3 to 12 and then
    /// 14 to 19 around Region.
    /// </summary>
    [CsvColumn(Name = "EGEWWW", FieldIndex = 3)]
    public string EGEWWW { get; set; }

    [CsvColumn(Name = "GEKAddress", FieldIndex = 4)]
    public string GEKAddress { get; set; }

    [CsvColumn(Name = "GEKDFio", FieldIndex = 5)]
    public string GEKDFio { get; set; }

    [CsvColumn(Name = "GEKEMails", FieldIndex = 6)]
    public string GEKEMails { get; set; }

    [CsvColumn(Name = "GEKFaxs", FieldIndex = 7)]
    public string GEKFaxs { get; set; }

    [CsvColumn(Name = "GEKPhones", FieldIndex = 8)]
    public string GEKPhones { get; set; }

    [CsvColumn(Name = "Имя", FieldIndex = 9)]
    public string Name { get; set; }

    [CsvColumn(Name = "RCOIDFio", FieldIndex = 10)]
    public string RCOIDFio { get; set; }

    [CsvColumn(Name = "RCOIDPosition", FieldIndex = 11)]
    public string RCOIDPosition { get; set; }

    [CsvColumn(Name = "RCOIEMails", FieldIndex = 12)]
    public string RCOIEMails { get; set; }

    [CsvColumn(Name = "VALNORENAddress", FieldIndex = 14)]
    public string VALNORENAddress { get; set; }

    [CsvColumn(Name = "VALNORENFaxs", FieldIndex = 15)]
    public string VALNORENFaxs { get; set; }

    [CsvColumn(Name = "VALNORENLawAddress", FieldIndex = 16)]
    public string VALNORENLawAddress { get; set; }

    [CsvColumn(Name = "VALNORENName", FieldIndex = 17)]
    public string VALNORENName { get; set; }

    [CsvColumn(Name = "VALNORENPhones", FieldIndex = 18)]
    public string VALNORENPhones { get; set; }

    [CsvColumn(Name = "VALNORENProperty", FieldIndex = 19)]
    public string VALNORENProperty { get; set; }

    /// <summary>
    /// Has no CSV column and is not part of CompareTo, so a difference only in UID yields 0.
    /// </summary>
    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact type match is required, so derived instances never compare equal.
      if (obj.GetType() != typeof(CurrentRegionDto))
        return false;
      return Equals((CurrentRegionDto)obj);
    }

    public Boolean Equals(CurrentRegionDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // DtoID does not take part. Two instances with the same Region and different DtoIDs are
      // equal and hash alike.
      return other.Region == Region;
    }

    /// <summary>
    /// An int hashes to its own value, so Region 77 gives 17 * 37 + 77 = 706.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Region.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as CurrentRegionDto;
      if (dto == null)
        return -1;

      // DtoID and the address list are not among the checks below. Only Region, the text fields
      // and IsDeleted decide the result.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.EGEWWW, EGEWWW), "EGEWWW")
        & CheckChanges(StringEquals(dto.GEKAddress, GEKAddress), "GEKAddress")
        & CheckChanges(StringEquals(dto.GEKDFio, GEKDFio), "GEKDFio")
        & CheckChanges(StringEquals(dto.GEKEMails, GEKEMails), "GEKEMails")
        & CheckChanges(StringEquals(dto.GEKFaxs, GEKFaxs), "GEKFaxs")
        & CheckChanges(StringEquals(dto.GEKPhones, GEKPhones), "GEKPhones")
        & CheckChanges(StringEquals(dto.Name, Name), "Имя")
        & CheckChanges(StringEquals(dto.RCOIDFio, RCOIDFio), "RCOIDFio")
        & CheckChanges(StringEquals(dto.RCOIDPosition, RCOIDPosition), "RCOIDPosition")
        & CheckChanges(StringEquals(dto.RCOIEMails, RCOIEMails), "RCOIEMails")
        & CheckChanges(StringEquals(dto.VALNORENAddress, VALNORENAddress), "VALNORENAddress")
        & CheckChanges(StringEquals(dto.VALNORENFaxs, VALNORENFaxs), "VALNORENFaxs")
        & CheckChanges(StringEquals(dto.VALNORENLawAddress, VALNORENLawAddress), "VALNORENLawAddress")
        & CheckChanges(StringEquals(dto.VALNORENName, VALNORENName), "VALNORENName")
        & CheckChanges(StringEquals(dto.VALNORENPhones, VALNORENPhones), "VALNORENPhones")
        & CheckChanges(StringEquals(dto.VALNORENProperty, VALNORENProperty), "VALNORENProperty")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Double dispatch to the visitor overload for CurrentRegionDto.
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
