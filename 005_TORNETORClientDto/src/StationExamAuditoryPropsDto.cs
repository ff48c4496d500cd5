/*
 * Describes one property value set for an auditorium that is assigned to an exam at a station,
 * mapped to CSV columns, bulk-table columns and XML. Identity comes from the region, station,
 * exam, property type and an auditorium surrogate key built from station and auditorium code;
 * Equals and GetHashCode use exactly these, while CompareTo also checks the property value and the
 * deletion flag. The linked station, auditorium and exam DTOs are optional and only feed display
 * names and derived ID columns. Visit and Collect hand the object to visitors and collectors
 * through double dispatch.
 */
using System;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;
using LINQtoCSV;
using RBD;
using RBD.Common.Enums;
using System.Xml.Serialization;

namespace TORNETOR.Client.Dto
{
  [Serializable]
  [System.ComponentModel.Description("Свойства аудитории на экзамен по ППЭ")]
  [BulkTable(
    tableName: "rbd_StationExamAuditoryProps", 
    schemaName: "StationExamAuditoryProps",
    RootTagName = "ArrayOfStationExamAuditoryPropsDto")]
  public class StationExamAuditoryPropsDto 
    : DtoCreateDateBase, 
      IEquatable<StationExamAuditoryPropsDto>, 
      IDtoWithStationExamAuditory,
      IUidableDto,
      IDtoCollectorAccepter,
      IDtoWithStation, 
      IDtoWithAuditorium, 
      IDtoWithStationExam
  {
    /// <summary>
    /// Each CSV column has its own FieldIndex; the numbers keep the column order DtoID, Station,
    /// Region, AuditoriumCode, StationExamAuditory, Exam, then the property columns.
    /// </summary>
    [BulkColumn("StationExamAuditoryPropertyID")]
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get; set; }

    [XmlElement("Region")]
    [BulkColumn("Region")]
    [CsvColumn(Name = "Регион", FieldIndex = 3)]
    public override Int32 Region { get; set; }

    [CsvColumn(Name = "Guid Назначение аудитории на ППЭ и экзамен", FieldIndex = 5)]
    [BulkColumn("StationExamAuditoryID")]
    public Guid StationExamAuditory { get; set; }

    /// <summary>
    /// Суррогатный ключ аудитории
    /// </summary>
    [XmlIgnore]
    public AuditoriumSurrogateKey AuditoriumSurrogateKey
    {
      // The key is built on first read and then cached, so Station and AuditoriumCode must be set
      // before anything reads it (Equals, GetHashCode, CompareTo); later changes to either are not
      // reflected in the cached key.
      get { return _auditoriumSurrogateKey ?? (_auditoriumSurrogateKey = new AuditoriumSurrogateKey(Station, AuditoriumCode)); }
    }

    [XmlIgnore]
    private AuditoriumSurrogateKey _auditoriumSurrogateKey;

    [CsvColumn(Name = "Код аудитории", FieldIndex = 4)]
    public string AuditoriumCode
    {
      get { return _auditoriumCode; }
      // Every assigned code passes through ToAuditoriumCodeFormat, so the stored value, and the
      // surrogate key built from it, hold the formatted form.
      set { _auditoriumCode = value.ToAuditoriumCodeFormat(); }
    }
    [XmlIgnore]
    private string _auditoriumCode;


    [CsvColumn(Name = "Guid ППЭ", FieldIndex = 2)]
    public Guid Station { get; set; }

    [CsvColumn(Name = "Код дня экзамена", FieldIndex = 6)]
    public Int32 Exam { get; set; }

    [XmlIgnore]
    public ExamsDto ExamDto { get; set; }

    [System.ComponentModel.Description("Наименование ППЭ")]
    [XmlIgnore]
    public String StationName
    {
      get { return StationDto.Return(x => x.ToString(), Station.ToString()); }
    }

    [System.ComponentModel.Description("Аудитория")]
    [XmlIgnore]
    public String AuditoriumName
    {
      get { return AuditoriumDto.Return(x => x.ToString(), AuditoriumCode); }
    }

    [System.ComponentModel.Description("Экзамен")]
    [XmlIgnore]
    public String ExamName
    {
      get
      {
        return StationExamDto
          .With(x => x.ExamDto)
          .Return(x => x.ToString(), Convert.ToString(Exam));
      }
    }

    [XmlIgnore]
    public StationsExamsDto StationExamDto { get; set; }

    [XmlIgnore]
    public StationsDto StationDto { get; set; }

    [XmlIgnore]
    public AuditoriumsDto AuditoriumDto { get; set; }

    [XmlIgnore]
    public StationExamAuditoryDto StationExamAuditoryDto { get; set; }

    /// <summary>
    /// Id назначения аудитории на ППЭ и экзамен
    /// </summary>
    public Guid StationExamAuditoryID
    {
      // Derived from the linked StationExamAuditoryDto; without a link it reads Guid.Empty, and
      // the empty setter discards any assigned value.
      get { return StationExamAuditoryDto == null ? Guid.Empty : StationExamAuditoryDto.DtoID; }
      set { }
    }

    [BulkColumn("StationID")]
    public Guid StationId
    {
      // Like StationExamAuditoryID, the bulk StationID column comes from the linked StationDto
      // rather than from the Station Guid, so an unlinked record writes Guid.Empty.
      get { return StationDto == null ? Guid.Empty : StationDto.DtoID; }
      set { }
    }

    [CsvColumn(Name = "Свойство", FieldIndex = 7)]
    public StationExamAuditoryPropertyType PropertyType { get; set; }

    [BulkColumn("Property")]
    [XmlIgnore]
    public Int32 PropertyProperty 
    { 
      // Integer view of PropertyType for the bulk Property column; the setter casts without a
      // range check, so an int with no matching enum member is stored as is.
      get{ return (Int32)PropertyType; } 
      set { PropertyType = (StationExamAuditoryPropertyType)value; }
    }

    [System.ComponentModel.Description("Параметр")]
    [XmlIgnore]
    public String PropertyName
    {
      get { return PropertyType.GetDescription(); }
    }

    [BulkColumn("PropertyValue")]
    [System.ComponentModel.Description("Значение параметра")]
    [CsvColumn(Name = "Значение свойства", FieldIndex = 8)]
    public String PropertyValue { get; set; }

    [System.ComponentModel.Description("Дата")]
    [CsvColumn(Name = "Дата", FieldIndex = 9, OutputFormat = "dd.MM.yyyy")]
    public DateTime? PropertyDate { get; set; }

    [BulkColumn()]
    [CsvColumn(Name = "Дата-время создания", FieldIndex = 10, OutputFormat = "dd.MM.yyyy HH:mm:ss")]
    public override DateTime CreateDate { get => base.CreateDate; set => base.CreateDate = value; }

    [BulkColumn()]
    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 11, OutputFormat = "dd.MM.yyyy HH:mm:ss")]
    public override DateTime UpdateDate { get => base.UpdateDate; set => base.UpdateDate = value; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // The exact type check means an instance of a subclass never equals an instance of this
      // type.
      if (obj.GetType() != typeof(StationExamAuditoryPropsDto))
        return false;

      return Equals((StationExamAuditoryPropsDto)obj);
    }

    public Boolean Equals(StationExamAuditoryPropsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;

      if (ReferenceEquals(this, other))
        return true;

      // PropertyValue is not part of equality, so two records for the same auditorium, exam and
      // property with different values are equal; CompareTo is what reports the value change.
      return
        other.AuditoriumSurrogateKey.Equals(this.AuditoriumSurrogateKey)
        && other.Exam.Equals(Exam)
        && other.Station.Equals(Station)
        && other.PropertyType == PropertyType 
        && other.Region == Region;
    }

    public override Int32 GetHashCode()
    {
      // Combines the same five fields as Equals with the 17 and 37 pattern; overflow wraps in the
      // default unchecked context, which still yields a usable hash.
      Int32 hash = 17;

      hash = hash * 37 + this.AuditoriumSurrogateKey.GetHashCode();
      hash = hash * 37 + Exam.GetHashCode();
      hash = hash * 37 + Station.GetHashCode();
      hash = hash * 37 + PropertyType.GetHashCode();
      hash = hash * 37 + Region.GetHashCode();

      return hash;
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;

      StationExamAuditoryPropsDto dto = obj as StationExamAuditoryPropsDto;

      if (dto == null)
      {
        return -1;
      }

      ClearChanges();

      // Returns 1 when any listed field differs, 0 when all match and -1 for null or another type,
      // so it signals change rather than ordering. The & operator keeps every CheckChanges call
      // running after the first mismatch.
      if (!(flag
        & CheckChanges(dto.Region == Region, "Регион")
        & CheckChanges(dto.AuditoriumSurrogateKey.Equals(this.AuditoriumSurrogateKey), "Суррогатный ключ аудитории")
        & CheckChanges(dto.Exam.Equals(Exam), "Экзамен")
        & CheckChanges(dto.Station.Equals(Station), "ППЭ")
        & CheckChanges(Object.Equals(dto.PropertyType, PropertyType), "Параметр")
        & CheckChanges(StringEquals(dto.PropertyValue, PropertyValue), "Значение параметра")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
      {
        return 1;
      }

      return 0;
    }

    /// <summary>
    /// Уникальный в разрезе региона идентификатор
    /// </summary>
    [XmlIgnore]
    public String UID 
    {
      get; set; 
    }

    /// <summary>
    /// UID назначения аудитории на ППЭ и экзамен
    /// </summary>
    [XmlIgnore]
    public String StationExamAuditoryUID
    { 
      get; 
      set; 
    }
    
    public override ImportGroup ImportGroup
    {
      get
      {
        // Records of this type always report the Station import group.
        return ImportGroup.Station;
      }
    }
    
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // The call binds to the visitor's overload for StationExamAuditoryPropsDto because this has
      // that static type here; Collect below works the same way.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
