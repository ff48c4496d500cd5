/*
 * Holds a station worker's personal, document, school and position data, identified by DtoID
 * alone, and maps it to CSV columns, XML and integer properties that queries read and write. FIO
 * joins the name parts and is used by ToString and by StationWorkerOnStationDto.StationWorkerName.
 * The explicit IFioDocumentBirthDate members turn the birth year and the nullable document type
 * into a date and a code. CompareTo checks almost every stored field, including DeleteType and the
 * base IsDeleted flag separately, and records each differing caption. Display names prefer an
 * explicit value, then a linked DTO, and otherwise return null.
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
  /// Работники ППЭ. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Работники ППЭ")]
  [BulkTable(tableName: "rbd_StationWorkers", schemaName: "StationWorkers", RootTagName = "ArrayOfStationWorkersDto")]
  public class StationWorkersDto : DtoCreateDateBase, IEquatable<StationWorkersDto>, IFioDocumentBirthDate, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter, IPeopleDto
  {
    /// <summary>
    /// Overridden only to place the base id in CSV column 1.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    [CsvColumn(Name = "Дата-время создания", FieldIndex = 16)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 17)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [Description("Год рождения")]
    [CsvColumn(Name = "Год рождения", FieldIndex = 15)]
    public int BirthYear { get; set; }

    /// <summary>
    /// IsDeletedCsv reads and writes this value, and CompareTo checks it separately from the base
    /// IsDeleted flag.
    /// </summary>
    public DeleteType DeleteType { get; set; }

    [CsvColumn(Name = "Номер документа", FieldIndex = 12)]
    public string DocumentNumber { get; set; }

    [CsvColumn(Name = "Серия документа", FieldIndex = 11)]
    public string DocumentSeries { get; set; }

    /// <summary>
    /// Nullable; the interface member DocumentTypeCode turns null into 0.
    /// </summary>
    [CsvColumn(Name = "DocumentType", FieldIndex = 13)]
    public int? DocumentType { get; set; }

    [Description("Тип документа")]
    [XmlIgnore]
    public string DocumentTypeName { get; set; }

    public int? EducationType { get; set; }

    public int? EducationTypeCode { get; set; }

    [XmlIgnore]
    public string EducationTypeName { get; set; }

    /// <summary> Фамилия, имя и отчество через пробел </summary>
    [XmlIgnore]
    public String FIO
    {
      // Skips null or empty parts so no doubled spaces appear; for example, Surname "S", Name null
      // and SecondName "P" give "S P". If every part is empty the result is an empty string. Parts
      // made only of whitespace are kept.
      get { return String.Join(" ", new[] { Surname, Name, SecondName }.Where(x => !String.IsNullOrEmpty(x)).ToArray()); }
    }

    [CsvColumn(Name = "МСУ", FieldIndex = 10)]
    public Guid? Government { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String GovernmentName
    {
      // There is no fallback to the GUID: with no explicit name and no linked GovernmentDto this
      // returns null.
      get { return _governmentName ?? (GovernmentDto != null ? GovernmentDto.GovernmentName : null); }
      set { _governmentName = value; }
    }
    [NonSerialized]
    private String _governmentName;

    public string GovernmentUID { get; set; }

    [XmlIgnore]
    public bool? IsGveWorker { get; set; }

    public string Mails { get; set; }

    [CsvColumn(Name = "Имя", FieldIndex = 5)]
    public string Name { get; set; }

    [CsvColumn(Name = "NotSchoolJob", FieldIndex = 9)]
    public string NotSchoolJob { get; set; }

    public string Phones { get; set; }

    [CsvColumn(Name = "PrecedingYear", FieldIndex = 18)]
    public int? PrecedingYear { get; set; }

    [Description("Год предыдущего участия")]
    [XmlIgnore]
    public string PrecedingYearName { get; set; }

    /// <summary>
    /// Not nullable, unlike the other position fields, so an unset value reads 0 and still takes
    /// part in CompareTo.
    /// </summary>
    public int SWorkerCategory { get; set; }

    [XmlIgnore]
    public string SWorkerPositionName { get; set; }

    [CsvColumn(Name = "ОО", FieldIndex = 7)]
    public Guid? School { get; set; }

    [XmlIgnore]
    public SchoolsDto SchoolDto { get; set; }

    [Description("ОО")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String SchoolName
    {
      // Returns null when no name was set and no SchoolDto is linked.
      get { return _schoolName ?? (SchoolDto != null ? SchoolDto.SchoolName : null); }
      set { _schoolName = value; }
    }
    [NonSerialized]
    private String _schoolName;

    [CsvColumn(Name = "SchoolPosition", FieldIndex = 8)]
    public string SchoolPosition { get; set; }

    public string SchoolUID { get; set; }

    [CsvColumn(Name = "Отчество", FieldIndex = 6)]
    public string SecondName { get; set; }

    [Description("Стаж")]
    [CsvColumn(Name = "Стаж", FieldIndex = 19)]
    public int? Seniority { get; set; }

    public Gender? Sex { get; set; }

    /// <summary>
    /// Maps null to null and any integer to Gender by a plain cast, so values outside the enum are
    /// kept as they are.
    /// </summary>
    [CsvColumn(Name = "SexProperty", FieldIndex = 14)]
    [XmlIgnore]
    public Int32? SexProperty
    {
      get { return (Int32?)Sex; }
      set { Sex = value.HasValue ? (Gender?)value.Value : null; }
    }

    [Description("Код работника")]
    [CsvColumn(Name = "Код работника", FieldIndex = 3)]
    public int? StationWorkerCode { get; set; }

    [XmlIgnore]
    public String StationWorkerCodeString
    {
      // A null code gives String.Empty, never null; for example, 42 gives "42".
      get { return StationWorkerCode.HasValue ? StationWorkerCode.Value.ToString() : String.Empty; }
    }

    [CsvColumn(Name = "Фамилия", FieldIndex = 4)]
    public string Surname { get; set; }

    public string UID { get; set; }

    public int? WorkerPosition { get; set; }

    public int? WorkerPositionCode { get; set; }

    [Description("Пол")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String SexName
    {
      // Null when Sex has no value and no name was set; otherwise the enum's description.
      get { return _sexName ?? (Sex.HasValue ? Sex.Value.GetDescription() : null); }
      set { _sexName = value; }
    }
    [NonSerialized]
    private String _sexName;

    [XmlIgnore]
    public GovernmentsDto GovernmentDto { get; set; }

    /// <summary>
    /// The mapping loses information. Any nonzero value sets WithoutRecord, and any DeleteType
    /// other than None reads back as 1, so a record deleted another way exports 1 and re-imports as
    /// WithoutRecord.
    /// </summary>
    [CsvColumn(Name = "IsDeletedCsv", FieldIndex = 2)]
    /// <summary> Признак удаления в файле ППЭ: 0 — действующая запись, иначе удалённая (DeleteType.WithoutRecord) </summary>
    [XmlIgnore]
    public Int32 IsDeletedCsv
    {
      get { return DeleteType == DeleteType.None ? 0 : 1; }
      set { DeleteType = value == 0 ? DeleteType.None : DeleteType.WithoutRecord; }
    }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(StationWorkersDto))
        return false;
      return Equals((StationWorkersDto)obj);
    }

    public Boolean Equals(StationWorkersDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Identity is DtoID only, so two workers with the same name and documents but different ids
      // are not equal.
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Uses DtoID alone, matching Equals.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any of the 25 checks fails, and 0 otherwise.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationWorkersDto;
      if (dto == null)
        return -1;

      // Clears the change list so only this comparison's differences are kept.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.BirthYear, BirthYear), "Год рождения")
        & CheckChanges(Equals(dto.DeleteType, DeleteType), "Признак удаления")
        & CheckChanges(StringEquals(dto.DocumentNumber, DocumentNumber), "Номер документа")
        & CheckChanges(StringEquals(dto.DocumentSeries, DocumentSeries), "Серия документа")
        & CheckChanges(Equals(dto.DocumentType, DocumentType), "DocumentType")
        & CheckChanges(Equals(dto.EducationType, EducationType), "EducationType")
        & CheckChanges(Equals(dto.EducationTypeCode, EducationTypeCode), "EducationTypeCode")
        & CheckChanges(Equals(dto.Government, Government), "МСУ")
        & CheckChanges(StringEquals(dto.Mails, Mails), "Электронная почта")
        & CheckChanges(StringEquals(dto.Name, Name), "Имя")
        & CheckChanges(StringEquals(dto.NotSchoolJob, NotSchoolJob), "NotSchoolJob")
        & CheckChanges(StringEquals(dto.Phones, Phones), "Телефоны")
        & CheckChanges(Equals(dto.PrecedingYear, PrecedingYear), "PrecedingYear")
        & CheckChanges(Equals(dto.SWorkerCategory, SWorkerCategory), "SWorkerCategory")
        & CheckChanges(Equals(dto.School, School), "ОО")
        & CheckChanges(StringEquals(dto.SchoolPosition, SchoolPosition), "SchoolPosition")
        & CheckChanges(StringEquals(dto.SecondName, SecondName), "Отчество")
        & CheckChanges(Equals(dto.Seniority, Seniority), "Стаж")
        & CheckChanges(Equals(dto.Sex, Sex), "Пол")
        & CheckChanges(Equals(dto.StationWorkerCode, StationWorkerCode), "Код работника")
        & CheckChanges(StringEquals(dto.Surname, Surname), "Фамилия")
        & CheckChanges(Equals(dto.WorkerPosition, WorkerPosition), "WorkerPosition")
        & CheckChanges(Equals(dto.WorkerPositionCode, WorkerPositionCode), "Должность")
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

    /// <summary> Known to the year only: 1 January of the birth year </summary>
    DateTime IFioDocumentBirthDate.BirthDay
    {
      // Years 1 to 9999 map to 1 January of that year, for example 1980 gives 1980-01-01. Other
      // values, including an unset 0, give DateTime.MinValue, because the DateTime constructor
      // would throw for them.
      get { return BirthYear > 0 && BirthYear < 10000 ? new DateTime(BirthYear, 1, 1) : DateTime.MinValue; }
    }

    Int32 IFioDocumentBirthDate.DocumentTypeCode
    {
      // A null DocumentType gives 0.
      get { return DocumentType.GetValueOrDefault(); }
    }

    /// <summary> ФИО </summary>
    public override String ToString()
    {
      // Returns an empty string when all name parts are empty.
      return FIO;
    }
  }
}
