/*
 * Records where a participant sits for one exam day: station, auditorium code, row and column,
 * plus the ids and UIDs of the linked exam record, place and auditorium assignment. Identity is
 * the pair Participant and Exam, so two seatings of the same participant on the same exam count as
 * one record. CompareTo checks the stored fields and records the differences in Changes. Linked
 * DTOs are XmlIgnore and supply display names, while the Dirty* methods build bare DTOs of related
 * kinds from this record's key fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Рассадка участников. Identity: Participant, Exam.
  /// </summary>
  [Serializable]
  [Description("Рассадка участников")]
  [BulkTable(tableName: "rbd_ParticipantsExamPStation", schemaName: "ParticipantsExamPStation", RootTagName = "ArrayOfParticipantsExamPlacesOnStationDto")]
  public class ParticipantsExamPlacesOnStationDto : DtoCreateDateBase, IEquatable<ParticipantsExamPlacesOnStationDto>, IDtoWithAuditorium, IDtoWithStationExam, IDtoWithParticipantExam, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string AuditoriumCode { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String AuditoriumName
    {
      // Falls back to the auditorium's name, then to the raw AuditoriumCode, so it is null only
      // when the code is null too.
      get { return _auditoriumName ?? (AuditoriumDto != null ? AuditoriumDto.AuditoriumName : AuditoriumCode); }
      set { _auditoriumName = value; }
    }
    [NonSerialized]
    private String _auditoriumName;

    [XmlIgnore]
    public AuditoriumSurrogateKey AuditoriumSurrogateKey
    {
      // A new key is built on each read from Station and AuditoriumCode, so later changes to
      // either show up at once.
      get { return new AuditoriumSurrogateKey(Station, AuditoriumCode); }
    }

    public string AuditoriumUID { get; set; }

    public int Col { get; set; }

    public int Exam { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamName
    {
      // Uses the exam DTO's ToString when both StationExamDto and its ExamDto are set; otherwise
      // the exam number itself, so Exam 5 gives "5".
      get { return _examName ?? (StationExamDto != null && StationExamDto.ExamDto != null ? StationExamDto.ExamDto.ToString() : Exam.ToString()); }
      set { _examName = value; }
    }
    [NonSerialized]
    private String _examName;

    public bool IsManual { get; set; }

    /// <summary> IsManual as RbdParticipantsExamPlacesOnStation's DTO query selects it (CAST(pepos.IsManual AS INTEGER) as IsManualProperty) </summary>
    [XmlIgnore]
    public int IsManualProperty { get { return IsManual ? 1 : 0; } set { IsManual = value != 0; } }

    public Guid Participant { get; set; }

    [XmlIgnore]
    public ParticipantsExamsOnStationDto ParticipantExamOnStationDto { get; set; }

    /// <summary>
    /// The *Presented flags sit beside the linked DTOs and, like them, stay out of the XML and out
    /// of CompareTo.
    /// </summary>
    [XmlIgnore]
    public bool ParticipantExamOnStationDtoPresented { get; set; }

    public Guid ParticipantExamOnStationId { get; set; }

    [XmlIgnore]
    public string ParticipantName { get; set; }

    public string ParticipantUID { get; set; }

    [XmlIgnore]
    public PlacesDto PlaceDto { get; set; }

    [XmlIgnore]
    public bool PlaceDtoPresented { get; set; }

    public Guid PlaceId { get; set; }

    public string PlaceUID { get; set; }

    public int RegistrationCode { get; set; }

    public int Row { get; set; }

    public Guid Station { get; set; }

    [XmlIgnore]
    public bool StationExamAuditoryDtoPresented { get; set; }

    public Guid StationExamAuditoryId { get; set; }

    [XmlIgnore]
    public StationsExamsDto StationExamDto { get; set; }

    [XmlIgnore]
    public string StationName { get; set; }

    public string StationUID { get; set; }

    [XmlIgnore]
    public StationExamAuditoryDto StationExamAuditoryDto { get; set; }

    public string UID { get; set; }

    [XmlIgnore]
    public AuditoriumsDto AuditoriumDto { get; set; }

    [XmlIgnore]
    public ParticipantsExamsDto ParticipantExamDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantsExamPlacesOnStationDto))
        return false;
      return Equals((ParticipantsExamPlacesOnStationDto)obj);
    }

    public Boolean Equals(ParticipantsExamPlacesOnStationDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Two seatings match when participant and exam match, whatever the station or seat; DtoID
      // plays no part.
      return other.Participant.Equals(Participant)
        && other.Exam == Exam;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Participant.GetHashCode();
        // unchecked wrapping; since an Int32 hashes to itself, the result is (629 + Participant
        // hash) * 37 + Exam, so Exam 5 adds 5.
        hash = hash * 37 + Exam.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantsExamPlacesOnStationDto;
      if (dto == null)
        return -1;

      // Cleared only after the type check; UIDs and linked DTOs are not compared, so they never
      // appear in Changes.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AuditoriumCode, AuditoriumCode), "Код аудитории")
        & CheckChanges(Equals(dto.Col, Col), "Место в ряду")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.IsManual, IsManual), "IsManual")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
        & CheckChanges(Equals(dto.ParticipantExamOnStationId, ParticipantExamOnStationId), "ParticipantExamOnStationId")
        & CheckChanges(Equals(dto.PlaceId, PlaceId), "PlaceId")
        & CheckChanges(Equals(dto.RegistrationCode, RegistrationCode), "RegistrationCode")
        & CheckChanges(Equals(dto.Row, Row), "Ряд")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(Equals(dto.StationExamAuditoryId, StationExamAuditoryId), "StationExamAuditoryId")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Places this type in the Technologies import group instead of the base class's Commons.
    /// </summary>
    public override ImportGroup ImportGroup
    {
      get { return ImportGroup.Technologies; }
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Visit and Collect both dispatch to the overloads for this type.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }

    public ParticipantsExamsOnStationDto DirtyParticipantsExamsOnStationDto()
    {
      // Builds a bare exam-on-station record from this seating's key fields; every other property
      // keeps its default.
      return new ParticipantsExamsOnStationDto { Region = Region, Participant = Participant, Exam = Exam, Station = Station };
    }

    public PlacesDto DirtyPlacesDto()
    {
      // Builds a bare place for the same station, auditorium, row and column.
      return new PlacesDto { Region = Region, Station = Station, AuditoriumCode = AuditoriumCode, Row = Row, Col = Col };
    }

    /// <summary> Назначение аудитории, в которую посажен участник; on a voice exam the written seat is in a preparation auditorium </summary>
    public StationExamAuditoryDto GetDirtyStationExamAuditory(Func<Int32, Boolean> isExamVoice)
    {
      // isExamVoice is called once with Exam and must not be null; its answer becomes
      // IsPreparation.
      return new StationExamAuditoryDto { Region = Region, Station = Station, Exam = Exam, AuditoriumCode = AuditoriumCode, IsPreparation = isExamVoice(Exam) };
    }
  }
}
