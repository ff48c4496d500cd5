/*
 * Holds a local government unit of a region, with its addresses, contacts, head and specialist,
 * for exchange, bulk import and CSV. Identity is the pair Region and GovernmentCode, so one code
 * may appear in several regions. The CsvColumn attributes name each column and give its
 * FieldIndex, and the overrides of base properties exist only to attach them. CompareTo checks
 * every contact field, both deletion marks and the current region, recording each differing field
 * name. Visit and Collect hand the record to the overload for this type.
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
  /// МСУ. Identity: Region, GovernmentCode.
  /// </summary>
  [Serializable]
  [Description("МСУ")]
  [BulkTable(tableName: "rbd_Governments", schemaName: "Governments", RootTagName = "ArrayOfGovernmentsDto")]
  public class GovernmentsDto : DtoCreateDateBase, IEquatable<GovernmentsDto>, IDtoWithCurrentRegion, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// Overridden only to carry the CSV attribute; the value stays in DtoBase. FieldIndex values in
    /// this class are 1, 3 to 5, 7 to 19 and 21 to 23, so no property here uses 2, 6 or 20.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    [CsvColumn(Name = "Регион", FieldIndex = 16)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    /// <summary>
    /// The dates are written to CSV but CompareTo does not check them, so a changed UpdateDate
    /// alone is not a change.
    /// </summary>
    [CsvColumn(Name = "Дата-время создания", FieldIndex = 22)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 23)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [CsvColumn(Name = "Адрес", FieldIndex = 3)]
    public string Address { get; set; }

    [CsvColumn(Name = "ФИО руководителя", FieldIndex = 4)]
    public string ChargeFIO { get; set; }

    [CsvColumn(Name = "ChargePosition", FieldIndex = 5)]
    public string ChargePosition { get; set; }

    [CsvColumn(Name = "CurrentRegion", FieldIndex = 7)]
    public Guid CurrentRegion { get; set; }

    /// <summary>
    /// DeleteType is compared separately from IsDeleted, so either one alone can mark the record as
    /// changed.
    /// </summary>
    [CsvColumn(Name = "Признак удаления", FieldIndex = 8)]
    public DeleteType DeleteType { get; set; }

    [CsvColumn(Name = "Faxes", FieldIndex = 9)]
    public string Faxes { get; set; }

    [CsvColumn(Name = "GType", FieldIndex = 10)]
    public MOYOType GType { get; set; }

    [CsvColumn(Name = "Код МСУ", FieldIndex = 11)]
    public int GovernmentCode { get; set; }

    [CsvColumn(Name = "Наименование МСУ", FieldIndex = 12)]
    public string GovernmentName { get; set; }

    [CsvColumn(Name = "Юридический адрес", FieldIndex = 13)]
    public string LawAddress { get; set; }

    [CsvColumn(Name = "Электронная почта", FieldIndex = 14)]
    public string Mails { get; set; }

    [CsvColumn(Name = "Телефоны", FieldIndex = 15)]
    public string Phones { get; set; }

    [CsvColumn(Name = "SpecialistFIO", FieldIndex = 17)]
    public string SpecialistFIO { get; set; }

    [CsvColumn(Name = "SpecialistMails", FieldIndex = 18)]
    public string SpecialistMails { get; set; }

    [CsvColumn(Name = "SpecialistPhones", FieldIndex = 19)]
    public string SpecialistPhones { get; set; }

    /// <summary>
    /// UID has no CsvColumn, so it is written to XML but not to CSV.
    /// </summary>
    public string UID { get; set; }

    [CsvColumn(Name = "Сайт", FieldIndex = 21)]
    public string WWW { get; set; }

    /// <summary>
    /// A linked object only: XML ignores it, and CompareTo checks the CurrentRegion guid instead.
    /// </summary>
    [XmlIgnore]
    public CurrentRegionDto CurrentRegionDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(GovernmentsDto))
        return false;
      return Equals((GovernmentsDto)obj);
    }

    public Boolean Equals(GovernmentsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.Region == Region
        && other.GovernmentCode == GovernmentCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Region goes in first, then the code. Region 77 with code 105 gives (17 * 37 + 77) * 37 +
        // 105 = 26227.
        hash = hash * 37 + Region.GetHashCode();
        hash = hash * 37 + GovernmentCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as GovernmentsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.Address, Address), "Адрес")
        & CheckChanges(StringEquals(dto.ChargeFIO, ChargeFIO), "ФИО руководителя")
        & CheckChanges(StringEquals(dto.ChargePosition, ChargePosition), "ChargePosition")
        & CheckChanges(Equals(dto.CurrentRegion, CurrentRegion), "CurrentRegion")
        & CheckChanges(Equals(dto.DeleteType, DeleteType), "Признак удаления")
        & CheckChanges(StringEquals(dto.Faxes, Faxes), "Faxes")
        & CheckChanges(Equals(dto.GType, GType), "GType")
        & CheckChanges(Equals(dto.GovernmentCode, GovernmentCode), "Код МСУ")
        & CheckChanges(StringEquals(dto.GovernmentName, GovernmentName), "Наименование МСУ")
        & CheckChanges(StringEquals(dto.LawAddress, LawAddress), "Юридический адрес")
        & CheckChanges(StringEquals(dto.Mails, Mails), "Электронная почта")
        & CheckChanges(StringEquals(dto.Phones, Phones), "Телефоны")
        & CheckChanges(StringEquals(dto.SpecialistFIO, SpecialistFIO), "SpecialistFIO")
        & CheckChanges(StringEquals(dto.SpecialistMails, SpecialistMails), "SpecialistMails")
        & CheckChanges(StringEquals(dto.SpecialistPhones, SpecialistPhones), "SpecialistPhones")
        & CheckChanges(StringEquals(dto.WWW, WWW), "Сайт")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Binds at compile time to the GovernmentsDto overload.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }

    /// <summary> Код и наименование, например "105 - Школа №5" </summary>
    public override String ToString()
    {
      // A null name formats as empty text, giving "105 - ".
      return String.Format("{0} - {1}", GovernmentCode, GovernmentName);
    }
  }
}
