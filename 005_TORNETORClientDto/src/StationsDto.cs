/*
 * Holds one station with its address, area, government, school and processing-center links,
 * counts, flags and exam form, identified by Region and StationCode rather than by DtoID. Several
 * values have twin forms: ExamForm sits over the nullable integer ExamFormInt, StationFlags over
 * an integer, and the booleans and DeleteType over integer properties for queries. Display names
 * prefer an explicit value, then a linked DTO or an enum description, and otherwise return null.
 * CompareTo checks almost every stored field plus two computed names, recording each differing
 * caption, and ToString prints the code and the name.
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
  /// ППЭ. Identity: Region, StationCode.
  /// </summary>
  [Serializable]
  [Description("ППЭ")]
  [BulkTable(tableName: "rbd_Stations", schemaName: "Stations", RootTagName = "ArrayOfStationsDto")]
  public class StationsDto : DtoCreateDateBase, IEquatable<StationsDto>, IDtoWithGovernment, IDtoWithAddressNullable, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// Overridden only to place the base id in CSV column 1. The id is not part of the identity.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    [CsvColumn(Name = "Дата-время создания", FieldIndex = 13)]
    [Description("Дата-время создания")]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 14)]
    [Description("Дата-время изменения")]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    /// <summary>
    /// A nullable GUID. The linked AddressDto is XmlIgnore and is not compared.
    /// </summary>
    public Guid? Address { get; set; }

    [XmlIgnore]
    public AddressDto AddressDto { get; set; }

    public string AddressUID { get; set; }

    /// <summary>
    /// Area is a GUID and AreaCode is a separate string; CompareTo checks the two independently.
    /// </summary>
    [CsvColumn(Name = "АТЕ", FieldIndex = 12)]
    public Guid Area { get; set; }

    [Description("Код АТЕ")]
    public string AreaCode { get; set; }

    [XmlIgnore]
    public AreasDto AreaDto { get; set; }

    public string AreaUID { get; set; }

    /// <summary>
    /// These counts are stored as given and compared in CompareTo; no member of this class
    /// recomputes them.
    /// </summary>
    public int AuditoriumsCountFact { get; set; }

    public int AuditoriumsCountNeeded { get; set; }

    public DeleteType DeleteType { get; set; }

    [XmlIgnore]
    public ExamForm ExamForm
    {
      // A null ExamFormInt reads as (ExamForm)0, while setting ExamForm always stores a non-null
      // integer, so null does not survive a round trip through ExamForm.
      get { return (ExamForm)ExamFormInt.GetValueOrDefault(); }
      set { ExamFormInt = (Int32)value; }
    }

    [CsvColumn(Name = "Форма экзамена", FieldIndex = 16)]
    public int? ExamFormInt { get; set; }

    [Description("Форма экзамена")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamFormNamе
    {
      // Computed from ExamForm unless set. CompareTo also compares this text, so an explicit name
      // on one side and the enum description on the other count as a change.
      get { return _examFormName ?? (ExamForm.GetDescription()); }
      set { _examFormName = value; }
    }
    [NonSerialized]
    private String _examFormName;

    /// <summary>
    /// Not nullable, unlike School and PCenter; the linked GovernmentsDto only feeds
    /// GovernmentName.
    /// </summary>
    [CsvColumn(Name = "МСУ", FieldIndex = 11)]
    public Guid Government { get; set; }

    [Description("МСУ")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String GovernmentName
    {
      get { return _governmentName ?? (GovernmentDto != null ? GovernmentDto.GovernmentName : null); }
      set { _governmentName = value; }
    }
    [NonSerialized]
    private String _governmentName;

    public string GovernmentUID { get; set; }

    public bool IsActive { get; set; }

    public bool IsHomePPE { get; set; }

    [Description("ТОМ")]
    [CsvColumn(Name = "ТОМ", FieldIndex = 10)]
    public bool IsTOM { get; set; }

    [CsvColumn(Name = "Электронная почта", FieldIndex = 9)]
    public string Mails { get; set; }

    [CsvColumn(Name = "ППОИ", FieldIndex = 7)]
    public Guid? PCenter { get; set; }

    [XmlIgnore]
    public PCentersDto PCenterDto { get; set; }

    public string PCenterUID { get; set; }

    [CsvColumn(Name = "Телефоны", FieldIndex = 8)]
    public string Phones { get; set; }

    public int PlacesCountFact { get; set; }

    [CsvColumn(Name = "ОО", FieldIndex = 6)]
    public Guid? School { get; set; }

    [XmlIgnore]
    public SchoolsDto SchoolDto { get; set; }

    [Description("ОО")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String SchoolName
    {
      get { return _schoolName ?? (SchoolDto != null ? SchoolDto.SchoolName : null); }
      set { _schoolName = value; }
    }
    [NonSerialized]
    private String _schoolName;

    public string SchoolUID { get; set; }

    [CsvColumn(Name = "Адрес ППЭ", FieldIndex = 5)]
    public string StationAddress { get; set; }

    /// <summary>
    /// Together with Region, this is the identity. FieldIndex 3 puts it after the record id and the
    /// deletion flag.
    /// </summary>
    [CsvColumn(Name = "Код ППЭ", FieldIndex = 3)]
    public int StationCode { get; set; }

    [Description("Код ППЭ")]
    [XmlIgnore]
    public String StationCodeString
    {
      // Computed on every read, so it always matches StationCode.
      get { return StationCode.ToString(); }
    }

    [XmlIgnore]
    public StationFlags StationFlags { get; set; }

    /// <summary>
    /// Raw integer for CSV and XML, because StationFlags itself is XmlIgnore. Any integer is cast
    /// without checks.
    /// </summary>
    [CsvColumn(Name = "StationFlagsSerialize", FieldIndex = 17)]
    public Int32 StationFlagsSerialize
    {
      get { return (Int32)StationFlags; }
      set { StationFlags = (StationFlags)value; }
    }

    [CsvColumn(Name = "Наименование ППЭ", FieldIndex = 4)]
    public string StationName { get; set; }

    public int? TimeZoneId { get; set; }

    public string UID { get; set; }

    public int VerbalPlacesCountFact { get; set; }

    [Description("Видеонаблюдение")]
    [CsvColumn(Name = "Видеонаблюдение", FieldIndex = 15)]
    public bool VideoControl { get; set; }

    public int sVolume { get; set; }

    /// <summary> IsActive, VideoControl, IsTOM and DeleteType as StationsDtoQuery selects them
    /// (CAST(IsActive AS INTEGER) as IsActiveProperty…) </summary>
    [XmlIgnore]
    public int IsActiveProperty { get { return IsActive ? 1 : 0; } set { IsActive = value != 0; } }
    /// <summary>
    /// Each of these properties writes 1 or 0 and treats any nonzero value as true; for example, 5
    /// sets VideoControl to true, which then reads back as 1.
    /// </summary>
    [XmlIgnore]
    public int VideoControlProperty { get { return VideoControl ? 1 : 0; } set { VideoControl = value != 0; } }
    [XmlIgnore]
    public int IsTOMProperty { get { return IsTOM ? 1 : 0; } set { IsTOM = value != 0; } }
    /// <summary>
    /// DeleteType survives a round trip through its integer unchanged, unlike IsDeletedCsv below.
    /// </summary>
    [XmlIgnore]
    public int DeleteTypeProperty { get { return (int)DeleteType; } set { DeleteType = (DeleteType)value; } }

    [Description("Признаки ППЭ")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String StationFlagsNamе
    {
      // Without an explicit name, this is the description of the current flags value, and
      // CompareTo compares it as text.
      get { return _stationFlagsName ?? (StationFlags.GetDescription()); }
      set { _stationFlagsName = value; }
    }
    [NonSerialized]
    private String _stationFlagsName;

    [Description("ППОИ")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String PCenterName
    {
      get { return _pCenterName ?? (PCenterDto != null ? PCenterDto.PCenterName : null); }
      set { _pCenterName = value; }
    }
    [NonSerialized]
    private String _pCenterName;

    /// <summary>
    /// Loses information, like the worker version: any nonzero value becomes DeleteType.Station,
    /// and any DeleteType other than None reads back as 1.
    /// </summary>
    [CsvColumn(Name = "IsDeletedCsv", FieldIndex = 2)]
    /// <summary> Признак удаления в файле ППЭ: 0 — действующая запись, иначе удалённая (DeleteType.Station) </summary>
    [XmlIgnore]
    public Int32 IsDeletedCsv
    {
      get { return DeleteType == DeleteType.None ? 0 : 1; }
      set { DeleteType = value == 0 ? DeleteType.None : DeleteType.Station; }
    }

    [XmlIgnore]
    public GovernmentsDto GovernmentDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Requires the exact type, so derived instances are never equal and Equals stays symmetric.
      if (obj.GetType() != typeof(StationsDto))
        return false;
      return Equals((StationsDto)obj);
    }

    public Boolean Equals(StationsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // DtoID is not compared, so two records with different ids but the same region and code are
      // equal, and a HashSet keeps only one of them.
      return other.Region == Region
        && other.StationCode == StationCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        // Mixes the same two fields as Equals, so equal stations hash alike; unchecked lets the
        // arithmetic wrap.
        var hash = 17;
        hash = hash * 37 + Region.GetHashCode();
        hash = hash * 37 + StationCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any of the 27 checks fails, and 0 otherwise.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationsDto;
      if (dto == null)
        return -1;

      // Clears the change list so captions from an earlier comparison do not remain.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Address, Address), "Адрес")
        & CheckChanges(Equals(dto.Area, Area), "АТЕ")
        & CheckChanges(StringEquals(dto.AreaCode, AreaCode), "Код АТЕ")
        & CheckChanges(Equals(dto.AuditoriumsCountFact, AuditoriumsCountFact), "AuditoriumsCountFact")
        & CheckChanges(Equals(dto.AuditoriumsCountNeeded, AuditoriumsCountNeeded), "AuditoriumsCountNeeded")
        & CheckChanges(Equals(dto.DeleteType, DeleteType), "Признак удаления")
        & CheckChanges(Equals(dto.ExamFormInt, ExamFormInt), "Форма экзамена")
        & CheckChanges(StringEquals(dto.ExamFormNamе, ExamFormNamе), "ExamFormNamе")
        & CheckChanges(Equals(dto.Government, Government), "МСУ")
        & CheckChanges(Equals(dto.IsActive, IsActive), "Активный")
        & CheckChanges(Equals(dto.IsHomePPE, IsHomePPE), "IsHomePPE")
        & CheckChanges(Equals(dto.IsTOM, IsTOM), "ТОМ")
        & CheckChanges(StringEquals(dto.Mails, Mails), "Электронная почта")
        & CheckChanges(Equals(dto.PCenter, PCenter), "ППОИ")
        & CheckChanges(StringEquals(dto.Phones, Phones), "Телефоны")
        & CheckChanges(Equals(dto.PlacesCountFact, PlacesCountFact), "PlacesCountFact")
        & CheckChanges(Equals(dto.School, School), "ОО")
        & CheckChanges(StringEquals(dto.StationAddress, StationAddress), "Адрес ППЭ")
        & CheckChanges(Equals(dto.StationCode, StationCode), "Код ППЭ")
        & CheckChanges(StringEquals(dto.StationName, StationName), "Наименование ППЭ")
        & CheckChanges(Equals(dto.TimeZoneId, TimeZoneId), "TimeZoneId")
        & CheckChanges(Equals(dto.VerbalPlacesCountFact, VerbalPlacesCountFact), "VerbalPlacesCountFact")
        & CheckChanges(Equals(dto.VideoControl, VideoControl), "Видеонаблюдение")
        & CheckChanges(Equals(dto.sVolume, sVolume), "sVolume")
        & CheckChanges(StringEquals(dto.StationFlagsNamе, StationFlagsNamе), "StationFlagsNamе")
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
      // For example, code 105 and name "X" give "105 - X"; a null name gives "105 - ".
      return String.Format("{0} - {1}", StationCode, StationName);
    }
  }
}
