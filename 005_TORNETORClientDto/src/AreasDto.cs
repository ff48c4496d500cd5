/*
 * Describes one administrative-territorial unit of a region and maps its properties to CSV columns
 * through LINQtoCSV attributes. FieldIndex, not declaration order, sets each column's position.
 * DtoID and Region are overridden only to carry those attributes and pass their values straight to
 * the base. Identity is the pair of Region and AreaCode. CompareTo checks the descriptive text
 * fields and the deletion flag to report whether any changed. Visit and Collect dispatch to the
 * AreasDto overloads of a visitor or collector.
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
  /// АТЕ. Identity: Region, AreaCode.
  /// </summary>
  [Serializable]
  [Description("АТЕ")]
  [BulkTable(tableName: "rbd_Areas", schemaName: "Areas", RootTagName = "ArrayOfAreasDto")]
  public class AreasDto : RegionDtoBase, IEquatable<AreasDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    /// <summary>
    /// Region is declared near the top but is read from column 10, between Phones at 9 and WWW at
    /// 11.
    /// </summary>
    [CsvColumn(Name = "Регион", FieldIndex = 10)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Адрес", FieldIndex = 3)]
    public string Address { get; set; }

    [CsvColumn(Name = "Код АТЕ", FieldIndex = 4)]
    public int AreaCode { get; set; }

    [CsvColumn(Name = "Наименование АТЕ", FieldIndex = 5)]
    public string AreaName { get; set; }

    [CsvColumn(Name = "ФИО руководителя", FieldIndex = 6)]
    public string ChargeFIO { get; set; }

    [CsvColumn(Name = "Юридический адрес", FieldIndex = 7)]
    public string LawAddress { get; set; }

    [CsvColumn(Name = "Электронная почта", FieldIndex = 8)]
    public string Mails { get; set; }

    [CsvColumn(Name = "Телефоны", FieldIndex = 9)]
    public string Phones { get; set; }

    public string UID { get; set; }

    [CsvColumn(Name = "Сайт", FieldIndex = 11)]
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
      // Both parts must match: area 105 in region 50 and area 105 in region 77 are different
      // records.
      return other.Region == Region
        && other.AreaCode == AreaCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Region.GetHashCode();
        // For Region 50 and AreaCode 105 the result is (629 + 50) * 37 + 105 = 25123 + 105 =
        // 25228.
        hash = hash * 37 + AreaCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// DtoID and UID are not compared, so a record that comes back with a new GUID but the same
    /// content gives 0.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AreasDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.Address, Address), "Адрес")
        & CheckChanges(Equals(dto.AreaCode, AreaCode), "Код АТЕ")
        & CheckChanges(StringEquals(dto.AreaName, AreaName), "Наименование АТЕ")
        & CheckChanges(StringEquals(dto.ChargeFIO, ChargeFIO), "ФИО руководителя")
        & CheckChanges(StringEquals(dto.LawAddress, LawAddress), "Юридический адрес")
        & CheckChanges(StringEquals(dto.Mails, Mails), "Электронная почта")
        & CheckChanges(StringEquals(dto.Phones, Phones), "Телефоны")
        & CheckChanges(StringEquals(dto.WWW, WWW), "Сайт")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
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
      // String.Format turns a null AreaName into an empty string, which leaves a trailing
      // separator such as "105 - ".
      return String.Format("{0} - {1}", AreaCode, AreaName);
    }
  }
}
