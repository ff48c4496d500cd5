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
  /// АТЕ. Identity: Region, AreaCode.
  /// </summary>
  [Serializable]
  [Description("АТЕ")]
  [BulkTable(tableName: "rbd_Areas", schemaName: "Areas", RootTagName = "ArrayOfAreasDto")]
  public class AreasDto : RegionDtoBase, IEquatable<AreasDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    [CsvColumn(Name = "DtoID", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    [CsvColumn(Name = "Region", FieldIndex = 10)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Address", FieldIndex = 3)]
    public string Address { get; set; }

    [CsvColumn(Name = "AreaCode", FieldIndex = 4)]
    public int AreaCode { get; set; }

    [CsvColumn(Name = "AreaName", FieldIndex = 5)]
    public string AreaName { get; set; }

    [CsvColumn(Name = "ChargeFIO", FieldIndex = 6)]
    public string ChargeFIO { get; set; }

    [CsvColumn(Name = "LawAddress", FieldIndex = 7)]
    public string LawAddress { get; set; }

    [CsvColumn(Name = "Mails", FieldIndex = 8)]
    public string Mails { get; set; }

    [CsvColumn(Name = "Phones", FieldIndex = 9)]
    public string Phones { get; set; }

    public string UID { get; set; }

    [CsvColumn(Name = "WWW", FieldIndex = 11)]
    public string WWW { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(AreasDto))
        return false;
      return Equals((AreasDto)obj);
    }

    public Boolean Equals(AreasDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.Region == Region
        && other.AreaCode == AreaCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Region.GetHashCode();
        hash = hash * 37 + AreaCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AreasDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Region")
        & CheckChanges(StringEquals(dto.Address, Address), "Address")
        & CheckChanges(Equals(dto.AreaCode, AreaCode), "AreaCode")
        & CheckChanges(StringEquals(dto.AreaName, AreaName), "AreaName")
        & CheckChanges(StringEquals(dto.ChargeFIO, ChargeFIO), "ChargeFIO")
        & CheckChanges(StringEquals(dto.LawAddress, LawAddress), "LawAddress")
        & CheckChanges(StringEquals(dto.Mails, Mails), "Mails")
        & CheckChanges(StringEquals(dto.Phones, Phones), "Phones")
        & CheckChanges(StringEquals(dto.WWW, WWW), "WWW")
        & CheckChanges(dto.IsDeleted == IsDeleted, "IsDeleted")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }

    /// <summary> Код и наименование, например "105 - Школа №5" </summary>
    public override String ToString()
    {
      return String.Format("{0} - {1}", AreaCode, AreaName);
    }
  }
}
