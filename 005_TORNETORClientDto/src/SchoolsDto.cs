/*
 * Holds one school record for XML, bulk-table and CSV transfer, with each CSV column fixed by a
 * CsvColumn FieldIndex. Region plus SchoolCode form the identity used by Equals and GetHashCode,
 * so the same code in two regions gives two schools. CompareTo walks the data fields to find which
 * differ between two copies; UIDs, timestamps and the loaded display values stay outside that
 * check. GovernmentName falls back to the loaded GovernmentDto, and ToString joins code and name
 * for display. Visit and Collect pass the object to the visitor or collector overload for this
 * class.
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
  /// ОО. Identity: Region, SchoolCode.
  /// </summary>
  [Serializable]
  [Description("ОО")]
  [BulkTable(tableName: "rbd_Schools", schemaName: "Schools", RootTagName = "ArrayOfSchoolsDto")]
  public class SchoolsDto : DtoCreateDateBase, IEquatable<SchoolsDto>, IDtoWithGovernment, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// Forwards to the base property only so CsvColumn can be placed on it; the same holds for
    /// Region, CreateDate and UpdateDate below.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    /// <summary>
    /// Region is part of the identity, so changing it while the object sits in a hash set or
    /// dictionary leaves it under its old hash.
    /// </summary>
    [CsvColumn(Name = "Регион", FieldIndex = 33)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    /// <summary>
    /// Not compared by CompareTo, so a new creation or update time alone does not count as a
    /// change.
    /// </summary>
    [CsvColumn(Name = "Дата-время создания", FieldIndex = 48)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 49)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    /// <summary>
    /// Nullable dates go through object.Equals in CompareTo, so two nulls match and a null against
    /// a value counts as a change.
    /// </summary>
    [CsvColumn(Name = "AccCertFinishingDate", FieldIndex = 3)]
    public DateTime? AccCertFinishingDate { get; set; }

    [CsvColumn(Name = "AccCertIssueDate", FieldIndex = 4)]
    public DateTime? AccCertIssueDate { get; set; }

    [CsvColumn(Name = "AccCertNum", FieldIndex = 5)]
    public string AccCertNum { get; set; }

    [CsvColumn(Name = "AccCertRegNo", FieldIndex = 6)]
    public string AccCertRegNo { get; set; }

    [CsvColumn(Name = "Адрес", FieldIndex = 7)]
    public string Address { get; set; }

    /// <summary>
    /// Area is compared in CompareTo, but AreaUID is not.
    /// </summary>
    [CsvColumn(Name = "АТЕ", FieldIndex = 8)]
    public Guid Area { get; set; }

    [Description("Код АТЕ")]
    [CsvColumn(Name = "Код АТЕ", FieldIndex = 9)]
    public string AreaCode { get; set; }

    [CsvColumn(Name = "AreaUID", FieldIndex = 10)]
    public string AreaUID { get; set; }

    [CsvColumn(Name = "ФИО руководителя", FieldIndex = 11)]
    public string ChargeFIO { get; set; }

    [CsvColumn(Name = "ChargeMails", FieldIndex = 12)]
    public string ChargeMails { get; set; }

    [CsvColumn(Name = "ChargePhones", FieldIndex = 13)]
    public string ChargePhones { get; set; }

    [CsvColumn(Name = "DPosition", FieldIndex = 15)]
    public string DPosition { get; set; }

    [CsvColumn(Name = "Признак удаления", FieldIndex = 16)]
    public DeleteType DeleteType { get; set; }

    [CsvColumn(Name = "FIO", FieldIndex = 17)]
    public string FIO { get; set; }

    [CsvColumn(Name = "Faxs", FieldIndex = 18)]
    public string Faxs { get; set; }

    /// <summary>
    /// Holds the GUID; GovernmentDto below is the loaded object from which GovernmentName is
    /// derived.
    /// </summary>
    [CsvColumn(Name = "МСУ", FieldIndex = 19)]
    public Guid Government { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String GovernmentName
    {
      // Returns the explicitly set value if there is one; otherwise GovernmentDto's name, or null
      // when GovernmentDto is null. Setting null brings back the computed value.
      get { return _governmentName ?? (GovernmentDto != null ? GovernmentDto.GovernmentName : null); }
      set { _governmentName = value; }
    }
    /// <summary>
    /// NonSerialized keeps the explicit name out of binary serialization, as XmlIgnore keeps the
    /// property out of XML.
    /// </summary>
    [NonSerialized]
    private String _governmentName;

    [CsvColumn(Name = "GovernmentUID", FieldIndex = 20)]
    public string GovernmentUID { get; set; }

    [CsvColumn(Name = "ТОМ", FieldIndex = 21)]
    public bool IsTOM { get; set; }

    [CsvColumn(Name = "IsVirtualSchool", FieldIndex = 22)]
    public bool IsVirtualSchool { get; set; }

    [CsvColumn(Name = "Юридический адрес", FieldIndex = 23)]
    public string LawAddress { get; set; }

    [CsvColumn(Name = "LicFinishingDate", FieldIndex = 24)]
    public DateTime? LicFinishingDate { get; set; }

    [CsvColumn(Name = "LicIssueDate", FieldIndex = 25)]
    public DateTime? LicIssueDate { get; set; }

    [CsvColumn(Name = "LicNum", FieldIndex = 26)]
    public string LicNum { get; set; }

    [CsvColumn(Name = "LicRegNo", FieldIndex = 27)]
    public string LicRegNo { get; set; }

    [CsvColumn(Name = "Электронная почта", FieldIndex = 28)]
    public string Mails { get; set; }

    [CsvColumn(Name = "OCATO", FieldIndex = 29)]
    public int OCATO { get; set; }

    [CsvColumn(Name = "People11", FieldIndex = 30)]
    public int People11 { get; set; }

    [CsvColumn(Name = "People9", FieldIndex = 31)]
    public int People9 { get; set; }

    [CsvColumn(Name = "Телефоны", FieldIndex = 32)]
    public string Phones { get; set; }

    [CsvColumn(Name = "SchoolAddress", FieldIndex = 34)]
    public string SchoolAddress { get; set; }

    [CsvColumn(Name = "Код ОО", FieldIndex = 35)]
    public int SchoolCode { get; set; }

    [XmlIgnore]
    public String SchoolCodeString
    {
      // Get-only and XML-ignored; SchoolCode 105 yields "105".
      get { return SchoolCode.ToString(); }
    }

    /// <summary>
    /// Compared in CompareTo through object.Equals on the boxed value, so any flag difference
    /// counts as a change.
    /// </summary>
    [CsvColumn(Name = "SchoolFlags", FieldIndex = 36)]
    public SchoolFlags SchoolFlags { get; set; }

    [CsvColumn(Name = "SchoolKind", FieldIndex = 37)]
    public short SchoolKind { get; set; }

    [CsvColumn(Name = "SchoolKindCode", FieldIndex = 38)]
    public int SchoolKindCode { get; set; }

    /// <summary>
    /// Display names such as this one, SchoolPropertyName, TownTypeName and TownshipName are
    /// XML-ignored and not compared, so filling them never flags a change.
    /// </summary>
    [XmlIgnore]
    public string SchoolKindName { get; set; }

    [CsvColumn(Name = "Наименование ОО", FieldIndex = 39)]
    public string SchoolName { get; set; }

    [CsvColumn(Name = "SchoolProperty", FieldIndex = 40)]
    public short SchoolProperty { get; set; }

    [CsvColumn(Name = "SchoolPropertyCode", FieldIndex = 41)]
    public int SchoolPropertyCode { get; set; }

    [XmlIgnore]
    public string SchoolPropertyName { get; set; }

    [CsvColumn(Name = "Краткое наименование", FieldIndex = 42)]
    public string ShortName { get; set; }

    /// <summary>
    /// TownType is nullable while TownTypeCode is not; CompareTo checks the two separately.
    /// </summary>
    [CsvColumn(Name = "TownType", FieldIndex = 43)]
    public int? TownType { get; set; }

    [CsvColumn(Name = "TownTypeCode", FieldIndex = 44)]
    public int TownTypeCode { get; set; }

    [XmlIgnore]
    public string TownTypeName { get; set; }

    [CsvColumn(Name = "Населённый пункт", FieldIndex = 45)]
    public int? Township { get; set; }

    [XmlIgnore]
    public string TownshipName { get; set; }

    /// <summary>
    /// UID carries no CsvColumn and is not compared by CompareTo, unlike most fields here.
    /// </summary>
    public string UID { get; set; }

    [CsvColumn(Name = "Сайт", FieldIndex = 47)]
    public string WWW { get; set; }

    /// <summary>
    /// Loaded objects are excluded from XML and from comparison; GovernmentDto feeds
    /// GovernmentName.
    /// </summary>
    [XmlIgnore]
    public GovernmentsDto GovernmentDto { get; set; }

    [XmlIgnore]
    public SchoolKindsDto SchoolKindDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // The exact type check keeps derived instances from equalling a SchoolsDto, so Equals stays
      // symmetric.
      if (obj.GetType() != typeof(SchoolsDto))
        return false;
      return Equals((SchoolsDto)obj);
    }

    public Boolean Equals(SchoolsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Names and other details may differ and the objects still count as equal; CompareTo is what
      // finds such differences.
      return other.Region == Region
        && other.SchoolCode == SchoolCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Region.GetHashCode();
        // Example: Region 77 and SchoolCode 105 give (17 * 37 + 77) * 37 + 105 = 26227.
        hash = hash * 37 + SchoolCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 if any check fails and 0 otherwise. The same 1
    /// results from either operand order, so this marks a change rather than a sort order.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SchoolsDto;
      if (dto == null)
        return -1;

      // Runs before the checks so the recorded changes belong to this comparison alone.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.AccCertFinishingDate, AccCertFinishingDate), "AccCertFinishingDate")
        & CheckChanges(Equals(dto.AccCertIssueDate, AccCertIssueDate), "AccCertIssueDate")
        & CheckChanges(StringEquals(dto.AccCertNum, AccCertNum), "AccCertNum")
        & CheckChanges(StringEquals(dto.AccCertRegNo, AccCertRegNo), "AccCertRegNo")
        & CheckChanges(StringEquals(dto.Address, Address), "Адрес")
        & CheckChanges(Equals(dto.Area, Area), "АТЕ")
        & CheckChanges(StringEquals(dto.AreaCode, AreaCode), "Код АТЕ")
        & CheckChanges(StringEquals(dto.ChargeFIO, ChargeFIO), "ФИО руководителя")
        & CheckChanges(StringEquals(dto.ChargeMails, ChargeMails), "ChargeMails")
        & CheckChanges(StringEquals(dto.ChargePhones, ChargePhones), "ChargePhones")
        & CheckChanges(StringEquals(dto.DPosition, DPosition), "DPosition")
        & CheckChanges(Equals(dto.DeleteType, DeleteType), "Признак удаления")
        & CheckChanges(StringEquals(dto.FIO, FIO), "FIO")
        & CheckChanges(StringEquals(dto.Faxs, Faxs), "Faxs")
        & CheckChanges(Equals(dto.Government, Government), "МСУ")
        & CheckChanges(Equals(dto.IsTOM, IsTOM), "ТОМ")
        & CheckChanges(Equals(dto.IsVirtualSchool, IsVirtualSchool), "IsVirtualSchool")
        & CheckChanges(StringEquals(dto.LawAddress, LawAddress), "Юридический адрес")
        & CheckChanges(Equals(dto.LicFinishingDate, LicFinishingDate), "LicFinishingDate")
        & CheckChanges(Equals(dto.LicIssueDate, LicIssueDate), "LicIssueDate")
        & CheckChanges(StringEquals(dto.LicNum, LicNum), "LicNum")
        & CheckChanges(StringEquals(dto.LicRegNo, LicRegNo), "LicRegNo")
        & CheckChanges(StringEquals(dto.Mails, Mails), "Электронная почта")
        & CheckChanges(Equals(dto.OCATO, OCATO), "OCATO")
        & CheckChanges(Equals(dto.People11, People11), "People11")
        & CheckChanges(Equals(dto.People9, People9), "People9")
        & CheckChanges(StringEquals(dto.Phones, Phones), "Телефоны")
        & CheckChanges(StringEquals(dto.SchoolAddress, SchoolAddress), "SchoolAddress")
        & CheckChanges(Equals(dto.SchoolCode, SchoolCode), "Код ОО")
        & CheckChanges(Equals(dto.SchoolFlags, SchoolFlags), "SchoolFlags")
        & CheckChanges(Equals(dto.SchoolKind, SchoolKind), "SchoolKind")
        & CheckChanges(Equals(dto.SchoolKindCode, SchoolKindCode), "SchoolKindCode")
        & CheckChanges(StringEquals(dto.SchoolName, SchoolName), "Наименование ОО")
        & CheckChanges(Equals(dto.SchoolProperty, SchoolProperty), "SchoolProperty")
        & CheckChanges(Equals(dto.SchoolPropertyCode, SchoolPropertyCode), "SchoolPropertyCode")
        & CheckChanges(StringEquals(dto.ShortName, ShortName), "Краткое наименование")
        & CheckChanges(Equals(dto.TownType, TownType), "TownType")
        & CheckChanges(Equals(dto.TownTypeCode, TownTypeCode), "TownTypeCode")
        & CheckChanges(Equals(dto.Township, Township), "Населённый пункт")
        & CheckChanges(StringEquals(dto.WWW, WWW), "Сайт")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Passing this with its static type selects the visitor's SchoolsDto overload, giving double
    /// dispatch without casts.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    /// <summary>
    /// Uses the same dispatch for collectors, through the Collect overload for SchoolsDto.
    /// </summary>
    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }

    /// <summary> Код и наименование, например "105 - Школа №5" </summary>
    public override String ToString()
    {
      // A null SchoolName formats as empty, so code 105 with no name gives "105 - ".
      return String.Format("{0} - {1}", SchoolCode, SchoolName);
    }
  }
}
