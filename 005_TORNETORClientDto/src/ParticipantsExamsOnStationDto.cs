/*
 * Records a participant's exam distributed to a station (ППЭ), identified by Participant and Exam.
 * It holds the ids of the registration and the station-exam row, plus codes copied from the
 * participant. CSV metadata orders columns by FieldIndex across inherited and own members.
 * Navigation properties are XML-ignored and feed only ExamName. CompareTo reports changed fields,
 * and Visit and Collect dispatch by concrete type. ParticipantsExamPlacesOnStationDto builds
 * records of this type from a seat through DirtyParticipantsExamsOnStationDto.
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
  /// Распределения участников на экз.. Identity: Participant, Exam.
  /// </summary>
  [Serializable]
  [Description("Распределения участников на экз.")]
  [BulkTable(tableName: "rbd_ParticipantsExamsOnStation", schemaName: "ParticipantsExamsOnStation", RootTagName = "ArrayOfParticipantsExamsOnStationDto")]
  public class ParticipantsExamsOnStationDto : DtoCreateDateBase, IEquatable<ParticipantsExamsOnStationDto>, IDtoWithStationExam, IDtoWithParticipantExam, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter, IDtoWithExam
  {
    /// <summary>
    /// Indices in this class run 1, 4 to 13, 15 and 16, and no property takes 2, 3 or 14. The base
    /// overrides exist only to attach this metadata.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    [CsvColumn(Name = "Регион", FieldIndex = 10)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Дата-время создания", FieldIndex = 15)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 16)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [CsvColumn(Name = "Код дня экзамена", FieldIndex = 4)]
    public int Exam { get; set; }

    [XmlIgnore]
    public ExamsDto ExamDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamName
    {
      // Without a loaded ExamDto the numeric code is shown, so Exam 9 displays as "9". Assigning
      // null restores the fallback.
      get { return _examName ?? (ExamDto != null ? ExamDto.ToString() : Exam.ToString()); }
      set { _examName = value; }
    }
    [NonSerialized]
    private String _examName;

    [CsvColumn(Name = "Участник", FieldIndex = 5)]
    public Guid Participant { get; set; }

    /// <summary>
    /// Navigation only: the persisted link to the registration is ParticipantExamId below.
    /// </summary>
    [XmlIgnore]
    public ParticipantsExamsDto ParticipantExamDto { get; set; }

    [CsvColumn(Name = "ParticipantExamId", FieldIndex = 6)]
    public Guid ParticipantExamId { get; set; }

    /// <summary>
    /// This and ParticipantSchoolCode are the only string fields CompareTo checks, and both use
    /// StringEquals instead of Equals.
    /// </summary>
    [CsvColumn(Name = "ParticipantGovernmentCode", FieldIndex = 7)]
    public string ParticipantGovernmentCode { get; set; }

    [XmlIgnore]
    public string ParticipantName { get; set; }

    [CsvColumn(Name = "ParticipantSchoolCode", FieldIndex = 8)]
    public string ParticipantSchoolCode { get; set; }

    [CsvColumn(Name = "ParticipantUID", FieldIndex = 9)]
    public string ParticipantUID { get; set; }

    [XmlIgnore]
    public RegionsDto RegionDto { get; set; }

    [CsvColumn(Name = "ППЭ", FieldIndex = 11)]
    public Guid Station { get; set; }

    [XmlIgnore]
    public StationsExamsDto StationExamDto { get; set; }

    /// <summary>
    /// Persisted link to the station-exam row. StationExamDto is its XML-ignored loaded
    /// counterpart.
    /// </summary>
    [CsvColumn(Name = "StationExamId", FieldIndex = 12)]
    public Guid StationExamId { get; set; }

    [XmlIgnore]
    public string StationName { get; set; }

    [CsvColumn(Name = "StationUID", FieldIndex = 13)]
    public string StationUID { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantsExamsOnStationDto))
        return false;
      return Equals((ParticipantsExamsOnStationDto)obj);
    }

    public Boolean Equals(ParticipantsExamsOnStationDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Station is not part of identity, so the same participant and exam day at two stations
      // count as one record.
      return other.Participant.Equals(Participant)
        && other.Exam == Exam;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Participant.GetHashCode();
        // With Exam 2 the hash is (629 + participantHash) * 37 + 2, and it wraps on overflow
        // because of unchecked.
        hash = hash * 37 + Exam.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any of the nine checked fields differ, and 0
    /// otherwise. UIDs, display names and navigation properties are ignored.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantsExamsOnStationDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
        & CheckChanges(Equals(dto.ParticipantExamId, ParticipantExamId), "ParticipantExamId")
        & CheckChanges(StringEquals(dto.ParticipantGovernmentCode, ParticipantGovernmentCode), "ParticipantGovernmentCode")
        & CheckChanges(StringEquals(dto.ParticipantSchoolCode, ParticipantSchoolCode), "ParticipantSchoolCode")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(Equals(dto.StationExamId, StationExamId), "StationExamId")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Same Technologies group as the seat DTO.
    /// </summary>
    public override ImportGroup ImportGroup
    {
      get { return ImportGroup.Technologies; }
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      // The collector picks its overload for this concrete type.
      collector.Collect(this);
    }
  }
}
