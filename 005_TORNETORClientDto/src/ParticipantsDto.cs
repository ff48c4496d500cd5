/*
 * Carries one participant record between CSV reading, the XML exchange and the database queries.
 * CsvColumn attributes map properties to named CSV columns in FieldIndex order, and XmlIgnore
 * keeps links, display names and duplicate-tracking state out of the XML. The int-valued *Property
 * members let queries select enums as integers. Linked DTOs such as CitizenshipDto or StudyDto are
 * filled from outside and feed the *Name display properties, which prefer an explicitly set value.
 * Identity is DtoID alone, and CompareTo checks the content fields and records the ones that
 * differ in Changes.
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
  /// Участники. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Участники")]
  [BulkTable(tableName: "rbd_Participants", schemaName: "Participants", RootTagName = "ArrayOfParticipantsDto")]
  public class ParticipantsDto : DtoCreateDateBase, IEquatable<ParticipantsDto>, IFioDocumentBirthDate, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter, IDtoWithDocument, IPeopleDto
  {
    /// <summary>
    /// Overridden only to attach the CSV column; get and set pass straight to the base property.
    /// The same holds for Region, CreateDate and UpdateDate below.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    [CsvColumn(Name = "Регион", FieldIndex = 21)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Дата-время создания", FieldIndex = 33)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 34)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    /// <summary>
    /// Non-nullable, so a record never given a birth date holds default(DateTime), and two such
    /// records compare as unchanged.
    /// </summary>
    [CsvColumn(Name = "Дата рождения", FieldIndex = 3)]
    public DateTime BirthDay { get; set; }

    [CsvColumn(Name = "BlockedDateProperty", FieldIndex = 4)]
    public string BlockedDateProperty { get; set; }

    [CsvColumn(Name = "BlockedReasonProperty", FieldIndex = 5)]
    public string BlockedReasonProperty { get; set; }

    [CsvColumn(Name = "Гражданство", FieldIndex = 6)]
    public int Citizenship { get; set; }

    [CsvColumn(Name = "CitizenshipCode", FieldIndex = 7)]
    public int CitizenshipCode { get; set; }

    /// <summary>
    /// Looked-up citizenship; here only its name is used, as the fallback for CitizenshipName.
    /// </summary>
    [XmlIgnore]
    public CitizenshipDto CitizenshipDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String CitizenshipName
    {
      // An explicit value wins; otherwise the name comes from CitizenshipDto, and it is null when
      // that is missing too. Setting null brings the derived value back.
      get { return _citizenshipName ?? (CitizenshipDto != null ? CitizenshipDto.CitizenshipName : null); }
      set { _citizenshipName = value; }
    }
    /// <summary>
    /// NonSerialized keeps the override out of binary serialization, as XmlIgnore on the property
    /// keeps it out of XML.
    /// </summary>
    [NonSerialized]
    private String _citizenshipName;

    [CsvColumn(Name = "Признак удаления", FieldIndex = 9)]
    public DeleteType DeleteType { get; set; }

    [CsvColumn(Name = "Номер документа", FieldIndex = 10)]
    public string DocumentNumber { get; set; }

    [CsvColumn(Name = "Серия документа", FieldIndex = 11)]
    public string DocumentSeries { get; set; }

    [CsvColumn(Name = "Тип документа", FieldIndex = 12)]
    public int DocumentTypeCode { get; set; }

    [XmlIgnore]
    public string DocumentTypeName { get; set; }

    /// <summary>
    /// DuplicatesCount, DuplicatesIds and the flags further down are XmlIgnore and are not compared
    /// by CompareTo, so they never travel in the XML or show up in Changes.
    /// </summary>
    [XmlIgnore]
    public int DuplicatesCount { get; set; }

    [XmlIgnore]
    public HashSet<Guid> DuplicatesIds
    {
      // Created on first read, so callers can add ids without a null check; after the setter is
      // given null, the next read makes a fresh empty set.
      get { return _duplicatesIds ?? (_duplicatesIds = new HashSet<Guid>()); }
      set { _duplicatesIds = value; }
    }
    private HashSet<Guid> _duplicatesIds;

    /// <summary> Фамилия, имя и отчество через пробел </summary>
    [XmlIgnore]
    public String FIO
    {
      // Null or empty parts are dropped before joining, so no double spaces appear: Surname "A",
      // Name "B" and an empty SecondName give "A B"; all three empty give an empty string.
      get { return String.Join(" ", new[] { Surname, Name, SecondName }.Where(x => !String.IsNullOrEmpty(x)).ToArray()); }
    }

    [CsvColumn(Name = "FinishRegion", FieldIndex = 13)]
    public int? FinishRegion { get; set; }

    [XmlIgnore]
    public RegionsDto FinishRegionDto { get; set; }

    /// <summary>
    /// Gia and GiaAccept are XmlIgnore; the XML carries them through GiaInt and GiaAcceptInt
    /// instead.
    /// </summary>
    [XmlIgnore]
    public Gia Gia { get; set; }

    [XmlIgnore]
    public GiaAccept GiaAccept { get; set; }

    /// <summary>
    /// The casts do not check the value: any integer is accepted and stored as an enum value, even
    /// one with no named member.
    /// </summary>
    public Int32 GiaAcceptInt
    {
      get { return (Int32)GiaAccept; }
      set { GiaAccept = (GiaAccept)value; }
    }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String GiaAcceptName
    {
      // GetDescription supplies the text when no explicit name is set; GiaName, LimitPotencialName
      // and SexName follow the same pattern.
      get { return _giaAcceptName ?? (GiaAccept.GetDescription()); }
      set { _giaAcceptName = value; }
    }
    [NonSerialized]
    private String _giaAcceptName;

    /// <summary>
    /// GiaInt serves both CSV column 32 and the XML, so an integer read from either becomes the Gia
    /// enum through the setter cast.
    /// </summary>
    [CsvColumn(Name = "Форма ГИА", FieldIndex = 32)]
    public Int32 GiaInt
    {
      get { return (Int32)Gia; }
      set { Gia = (Gia)value; }
    }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String GiaName
    {
      get { return _giaName ?? (Gia.GetDescription()); }
      set { _giaName = value; }
    }
    [NonSerialized]
    private String _giaName;

    [XmlIgnore]
    public bool HasDuplicatesInDb { get; set; }

    [XmlIgnore]
    public bool IsBlockedDbProperty { get; set; }

    [XmlIgnore]
    public bool IsBlockedImportProperty { get; set; }

    [XmlIgnore]
    public bool IsDuplicate { get; set; }

    [CsvColumn(Name = "ОВЗ", FieldIndex = 14)]
    public LimitPotencial LimitPotencial { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String LimitPotencialName
    {
      get { return _limitPotencialName ?? (LimitPotencial.GetDescription()); }
      set { _limitPotencialName = value; }
    }
    [NonSerialized]
    private String _limitPotencialName;

    [CsvColumn(Name = "Имя", FieldIndex = 15)]
    public string Name { get; set; }

    [CsvColumn(Name = "PClass", FieldIndex = 16)]
    public string PClass { get; set; }

    [CsvColumn(Name = "Категория участника", FieldIndex = 17)]
    public int ParticipantCategory { get; set; }

    [CsvColumn(Name = "ParticipantCategoryCode", FieldIndex = 18)]
    public int ParticipantCategoryCode { get; set; }

    [XmlIgnore]
    public ParticipantCategoriesDto ParticipantCategoryDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ParticipantCategoryName
    {
      get { return _participantCategoryName ?? (ParticipantCategoryDto != null ? ParticipantCategoryDto.CategoryName : null); }
      set { _participantCategoryName = value; }
    }
    [NonSerialized]
    private String _participantCategoryName;

    [CsvColumn(Name = "Код участника", FieldIndex = 19)]
    public string ParticipantCode { get; set; }

    /// <summary>
    /// Nullable: the Equals check in CompareTo treats two missing values as equal, and a missing
    /// one against a set one as a change.
    /// </summary>
    [CsvColumn(Name = "ParticipantDouble", FieldIndex = 20)]
    public Guid? ParticipantDouble { get; set; }

    [XmlIgnore]
    public ParticipantsDto ParticipantDoubleDto { get; set; }

    [CsvColumn(Name = "Reserve1", FieldIndex = 22)]
    public string Reserve1 { get; set; }

    [CsvColumn(Name = "Reserve2", FieldIndex = 23)]
    public string Reserve2 { get; set; }

    [CsvColumn(Name = "SchoolOutcoming", FieldIndex = 24)]
    public Guid? SchoolOutcoming { get; set; }

    [XmlIgnore]
    public SchoolsDto SchoolOutcomingDto { get; set; }

    [XmlIgnore]
    public string SchoolOutcomingDtoName { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String SchoolOutcomingName
    {
      // Falls back to the linked school's SchoolName; SchoolOutcomingDtoName is a separate plain
      // property and is not consulted here.
      get { return _schoolOutcomingName ?? (SchoolOutcomingDto != null ? SchoolOutcomingDto.SchoolName : null); }
      set { _schoolOutcomingName = value; }
    }
    [NonSerialized]
    private String _schoolOutcomingName;

    [CsvColumn(Name = "SchoolRegistration", FieldIndex = 25)]
    public Guid SchoolRegistration { get; set; }

    [XmlIgnore]
    public SchoolsDto SchoolRegistrationDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String SchoolRegistrationName
    {
      get { return _schoolRegistrationName ?? (SchoolRegistrationDto != null ? SchoolRegistrationDto.SchoolName : null); }
      set { _schoolRegistrationName = value; }
    }
    [NonSerialized]
    private String _schoolRegistrationName;

    [CsvColumn(Name = "SchoolRegistrationUID", FieldIndex = 26)]
    public string SchoolRegistrationUID { get; set; }

    [CsvColumn(Name = "Отчество", FieldIndex = 27)]
    public string SecondName { get; set; }

    [CsvColumn(Name = "Пол", FieldIndex = 28)]
    public Gender Sex { get; set; }

    /// <summary> Sex, Gia, GiaAccept, DeleteType and LimitPotencial as the participants' queries select them
    /// (CAST(p.Sex AS INTEGER) as SexProperty…) </summary>
    [XmlIgnore]
    public int SexProperty { get { return (int)Sex; } set { Sex = (Gender)value; } }
    /// <summary>
    /// Each integer view reads and writes the same enum as its named property, so setting
    /// GiaProperty also changes GiaInt, and GiaName too unless an explicit name is set.
    /// </summary>
    [XmlIgnore]
    public int GiaProperty { get { return (int)Gia; } set { Gia = (Gia)value; } }
    [XmlIgnore]
    public int GiaAcceptProperty { get { return (int)GiaAccept; } set { GiaAccept = (GiaAccept)value; } }
    [XmlIgnore]
    public int DeleteTypeProperty { get { return (int)DeleteType; } set { DeleteType = (DeleteType)value; } }
    [XmlIgnore]
    public int LimitPotencialProperty { get { return (int)LimitPotencial; } set { LimitPotencial = (LimitPotencial)value; } }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String SexName
    {
      get { return _sexName ?? (Sex.GetDescription()); }
      set { _sexName = value; }
    }
    [NonSerialized]
    private String _sexName;

    [CsvColumn(Name = "SnilsFromCsv", FieldIndex = 29)]
    public string SnilsFromCsv { get; set; }

    [CsvColumn(Name = "Форма обучения", FieldIndex = 30)]
    public int Study { get; set; }

    [XmlIgnore]
    public StudyDto StudyDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String StudyName
    {
      get { return _studyName ?? (StudyDto != null ? StudyDto.Name : null); }
      set { _studyName = value; }
    }
    [NonSerialized]
    private String _studyName;

    [CsvColumn(Name = "Фамилия", FieldIndex = 31)]
    public string Surname { get; set; }

    /// <summary>
    /// UID is serialized but not compared, so a change to the UID alone leaves CompareTo at 0.
    /// </summary>
    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact type match: an instance of a subclass never equals a ParticipantsDto, even with the
      // same DtoID.
      if (obj.GetType() != typeof(ParticipantsDto))
        return false;
      return Equals((ParticipantsDto)obj);
    }

    public Boolean Equals(ParticipantsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // unchecked wrapping; the result is 629 plus the DtoID hash, matching Equals, which also
        // looks only at DtoID.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      // as also lets subclasses through; null or any other type returns -1 before ClearChanges, so
      // the list from the previous comparison stays.
      var dto = obj as ParticipantsDto;
      if (dto == null)
        return -1;

      // Example: if only Name and Surname differ, both checks fail, Changes becomes Имя, Фамилия
      // in chain order, GetChanges returns "Изменено: Имя, Фамилия" and the method returns 1.
      // Strings go through StringEquals, so null against an empty string is no change.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.BirthDay, BirthDay), "Дата рождения")
        & CheckChanges(StringEquals(dto.BlockedDateProperty, BlockedDateProperty), "BlockedDateProperty")
        & CheckChanges(StringEquals(dto.BlockedReasonProperty, BlockedReasonProperty), "BlockedReasonProperty")
        & CheckChanges(Equals(dto.Citizenship, Citizenship), "Гражданство")
        & CheckChanges(Equals(dto.CitizenshipCode, CitizenshipCode), "CitizenshipCode")
        & CheckChanges(Equals(dto.DeleteType, DeleteType), "Признак удаления")
        & CheckChanges(StringEquals(dto.DocumentNumber, DocumentNumber), "Номер документа")
        & CheckChanges(StringEquals(dto.DocumentSeries, DocumentSeries), "Серия документа")
        & CheckChanges(Equals(dto.DocumentTypeCode, DocumentTypeCode), "Тип документа")
        & CheckChanges(Equals(dto.FinishRegion, FinishRegion), "FinishRegion")
        & CheckChanges(Equals(dto.LimitPotencial, LimitPotencial), "ОВЗ")
        & CheckChanges(StringEquals(dto.Name, Name), "Имя")
        & CheckChanges(StringEquals(dto.PClass, PClass), "PClass")
        & CheckChanges(Equals(dto.ParticipantCategory, ParticipantCategory), "Категория участника")
        & CheckChanges(Equals(dto.ParticipantCategoryCode, ParticipantCategoryCode), "ParticipantCategoryCode")
        & CheckChanges(StringEquals(dto.ParticipantCode, ParticipantCode), "Код участника")
        & CheckChanges(Equals(dto.ParticipantDouble, ParticipantDouble), "ParticipantDouble")
        & CheckChanges(StringEquals(dto.Reserve1, Reserve1), "Reserve1")
        & CheckChanges(StringEquals(dto.Reserve2, Reserve2), "Reserve2")
        & CheckChanges(Equals(dto.SchoolOutcoming, SchoolOutcoming), "SchoolOutcoming")
        & CheckChanges(Equals(dto.SchoolRegistration, SchoolRegistration), "SchoolRegistration")
        & CheckChanges(StringEquals(dto.SecondName, SecondName), "Отчество")
        & CheckChanges(Equals(dto.Sex, Sex), "Пол")
        & CheckChanges(StringEquals(dto.SnilsFromCsv, SnilsFromCsv), "SnilsFromCsv")
        & CheckChanges(Equals(dto.Study, Study), "Форма обучения")
        & CheckChanges(StringEquals(dto.Surname, Surname), "Фамилия")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      // Reached only when every check passed, leaving Changes empty.
      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Calls the visitor's overload for ParticipantsDto in place of the base Visit, which throws
      // NotSupportedException.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      // Hands this record to the collector's overload for ParticipantsDto.
      collector.Collect(this);
    }

    /// <summary> ФИО </summary>
    public override String ToString()
    {
      // Same text as FIO, so a record with no name parts prints as an empty string, not as the
      // type name.
      return FIO;
    }
  }
}
