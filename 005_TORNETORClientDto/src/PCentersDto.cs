/*
 * Processing-point record (ППОИ) keyed by the pair Region and PCenterCode, carrying a CSV column
 * mapping, a bulk table mapping and visitor and collector hooks. Equals and GetHashCode use only
 * that pair, and CompareTo checks the contact and name fields for changes. Visit and Collect hand
 * the record to an outside processor or collector by double dispatch, and ToString gives a
 * code-and-name label.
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
  /// ППОИ. Identity: Region, PCenterCode.
  /// </summary>
  [Serializable]
  [Description("ППОИ")]
  [BulkTable(tableName: "rbd_PCenters", schemaName: "PCenters", RootTagName = "ArrayOfPCentersDto")]
  public class PCentersDto : DtoCreateDateBase, IEquatable<PCentersDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// These overrides exist only to hang CSV attributes on the inherited id, region and
    /// timestamps; each one passes through to the base property.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    [CsvColumn(Name = "Регион", FieldIndex = 10)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Дата-время создания", FieldIndex = 12)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 13)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [CsvColumn(Name = "ФИО руководителя", FieldIndex = 3)]
    public string ChargeFIO { get; set; }

    [CsvColumn(Name = "Электронная почта", FieldIndex = 5)]
    public string Mails { get; set; }

    [CsvColumn(Name = "PCenterAddress", FieldIndex = 6)]
    public string PCenterAddress { get; set; }

    [CsvColumn(Name = "PCenterCode", FieldIndex = 7)]
    public int PCenterCode { get; set; }

    [CsvColumn(Name = "PCenterName", FieldIndex = 8)]
    public string PCenterName { get; set; }

    [CsvColumn(Name = "Телефоны", FieldIndex = 9)]
    public string Phones { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(PCentersDto))
        return false;
      return Equals((PCentersDto)obj);
    }

    public Boolean Equals(PCentersDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Both parts must match: code 105 in region 77 differs from code 105 in region 50.
      return other.Region == Region
        && other.PCenterCode == PCenterCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Example: Region 77 and PCenterCode 105 give (17*37 + 77)*37 + 105 = 706*37 + 105 =
        // 26227. Unchecked lets large values wrap instead of throwing.
        hash = hash * 37 + Region.GetHashCode();
        hash = hash * 37 + PCenterCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or a foreign type, 1 on any difference, and 0 otherwise. DtoID, UID and
    /// the create and update dates are not compared, so a change to them alone still gives 0.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as PCentersDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.ChargeFIO, ChargeFIO), "ФИО руководителя")
        & CheckChanges(StringEquals(dto.Mails, Mails), "Электронная почта")
        & CheckChanges(StringEquals(dto.PCenterAddress, PCenterAddress), "PCenterAddress")
        & CheckChanges(Equals(dto.PCenterCode, PCenterCode), "PCenterCode")
        & CheckChanges(StringEquals(dto.PCenterName, PCenterName), "PCenterName")
        & CheckChanges(StringEquals(dto.Phones, Phones), "Телефоны")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Passing this typed as PCentersDto makes the compiler pick the visitor's PCentersDto
      // overload, so the visitor needs no type tests.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }

    /// <summary> Код и наименование, например "105 - Школа №5" </summary>
    public override String ToString()
    {
      // String.Format writes a null name as empty, giving "105 - ".
      return String.Format("{0} - {1}", PCenterCode, PCenterName);
    }
  }
}
