/*
 * Describes one auditorium assigned to an exam at a station, identified by Station, Exam,
 * AuditoriumCode and IsPreparation. The same auditorium can therefore appear once as a preparation
 * room and once not. Equals and GetHashCode use only these keys. CompareTo also checks the places
 * count, the exam format and the linked ids, and records each differing caption through the base
 * change list. The linked station, exam, station-exam and auditorium objects are XmlIgnore and
 * only feed display names, which fall back to raw values when absent. The record belongs to the
 * Technologies import group and dispatches itself to visitors and collectors.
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
  /// Назначения аудиторий на экз.. Identity: Station, Exam, AuditoriumCode, IsPreparation.
  /// </summary>
  [Serializable]
  [Description("Назначения аудиторий на экз.")]
  [BulkTable(tableName: "rbd_StationExamAuditory", schemaName: "StationExamAuditory", RootTagName = "ArrayOfStationExamAuditoryDto")]
  public class StationExamAuditoryDto : DtoCreateDateBase, IEquatable<StationExamAuditoryDto>, IDtoWithStation, IDtoWithAuditorium, IDtoWithStationExam, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter, IDtoWithExam
  {
    /// <summary>
    /// Overridden only to attach a CSV column to the base timestamp; the value itself stays in the
    /// base class. The same applies to UpdateDate below.
    /// </summary>
    [CsvColumn(Name = "Дата-время создания", FieldIndex = 5)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 6)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [CsvColumn(Name = "Код аудитории", FieldIndex = 2)]
    public string AuditoriumCode { get; set; }

    /// <summary>
    /// Unlike in PlacesDto, this is a plain stored value: attaching AuditoriumDto does not change
    /// what it returns.
    /// </summary>
    public Guid AuditoriumId { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String AuditoriumName
    {
      get { return _auditoriumName ?? (AuditoriumDto != null ? AuditoriumDto.AuditoriumName : AuditoriumCode); }
      set { _auditoriumName = value; }
    }
    [NonSerialized]
    private String _auditoriumName;

    [XmlIgnore]
    public AuditoriumSurrogateKey AuditoriumSurrogateKey
    {
      get { return new AuditoriumSurrogateKey(Station, AuditoriumCode); }
    }

    public string AuditoriumUID { get; set; }

    [CsvColumn(Name = "Код дня экзамена", FieldIndex = 3)]
    public int Exam { get; set; }

    [XmlIgnore]
    public ExamsDto ExamDto { get; set; }

    public ExamFormatCode ExamFormatCode { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamFormatName
    {
      // Without an explicit name, the description of the current ExamFormatCode is used, so the
      // caption follows any later change to the code.
      get { return _examFormatName ?? (ExamFormatCode.GetDescription()); }
      set { _examFormatName = value; }
    }
    [NonSerialized]
    private String _examFormatName;

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamName
    {
      // Falls back to the linked exam's ToString, then to the bare exam number; for example, Exam
      // 12 with no ExamDto shows "12".
      get { return _examName ?? (ExamDto != null ? ExamDto.ToString() : Exam.ToString()); }
      set { _examName = value; }
    }
    [NonSerialized]
    private String _examName;

    /// <summary>
    /// IsPreparation is part of the identity. Its string twin below treats only "1" as true, so
    /// "0", null or any other text sets false, and it always reads back as "1" or "0".
    /// </summary>
    [Description("Аудитория подготовки")]
    [CsvColumn(Name = "Аудитория подготовки", FieldIndex = 7)]
    public bool IsPreparation { get; set; }

    /// <summary> IsPreparation as StationExamAuditoryDtoQuery selects it (cast(coalesce(sea.IsPreparation,'0') as CHAR(1)) as IsPreparationSerialize) </summary>
    [XmlIgnore]
    public string IsPreparationSerialize { get { return IsPreparation ? "1" : "0"; } set { IsPreparation = value == "1"; } }

    /// <summary>
    /// Compared in CompareTo but not part of the identity, so a changed count makes CompareTo
    /// return 1 while the two records stay Equals.
    /// </summary>
    [Description("Количество мест")]
    [CsvColumn(Name = "Количество мест", FieldIndex = 4)]
    public int PlacesCount { get; set; }

    [CsvColumn(Name = "ППЭ", FieldIndex = 1)]
    public Guid Station { get; set; }

    [XmlIgnore]
    public StationsDto StationDto { get; set; }

    [XmlIgnore]
    public StationsExamsDto StationExamDto { get; set; }

    public Guid StationExamId { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String StationName
    {
      // Falls back to the station's GUID text when no StationDto is linked and no name was set.
      get { return _stationName ?? (StationDto != null ? StationDto.StationName : Station.ToString()); }
      set { _stationName = value; }
    }
    [NonSerialized]
    private String _stationName;

    public string StationUID { get; set; }

    [XmlIgnore]
    public StationExamAuditoryPropsDto StationExamAuditoryPropertiesDto { get; set; }

    public string UID { get; set; }

    [XmlIgnore]
    public AuditoriumsDto AuditoriumDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Requires the exact type, so derived instances never compare equal and Equals stays
      // symmetric.
      if (obj.GetType() != typeof(StationExamAuditoryDto))
        return false;
      return Equals((StationExamAuditoryDto)obj);
    }

    public Boolean Equals(StationExamAuditoryDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.Station.Equals(Station)
        && other.Exam == Exam
        && String.Equals(other.AuditoriumCode, AuditoriumCode)
        && other.IsPreparation == IsPreparation;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        // Mixes the same four fields as Equals, so equal assignments hash alike. A null code adds
        // 0, and unchecked arithmetic wraps on overflow.
        var hash = 17;
        hash = hash * 37 + Station.GetHashCode();
        hash = hash * 37 + Exam.GetHashCode();
        hash = hash * 37 + (AuditoriumCode == null ? 0 : AuditoriumCode.GetHashCode());
        hash = hash * 37 + IsPreparation.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 0 when all ten checks match, and 1 otherwise, with the
    /// captions of the differing fields recorded.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationExamAuditoryDto;
      if (dto == null)
        return -1;

      // Clears the change list first, so captions from an earlier comparison do not mix with this
      // one.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AuditoriumCode, AuditoriumCode), "Код аудитории")
        & CheckChanges(Equals(dto.AuditoriumId, AuditoriumId), "AuditoriumId")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.ExamFormatCode, ExamFormatCode), "ExamFormatCode")
        & CheckChanges(Equals(dto.IsPreparation, IsPreparation), "Аудитория подготовки")
        & CheckChanges(Equals(dto.PlacesCount, PlacesCount), "Количество мест")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(Equals(dto.StationExamId, StationExamId), "StationExamId")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override ImportGroup ImportGroup
    {
      // Fixed for the type: every instance reports Technologies, whatever its data.
      get { return ImportGroup.Technologies; }
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Overload resolution chooses the visitor's StationExamAuditoryDto overload from the static
      // type of this.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
