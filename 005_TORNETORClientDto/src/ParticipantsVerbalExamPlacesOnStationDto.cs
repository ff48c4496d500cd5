/*
 * Seats a participant for the verbal part of an exam at a station. It adds only a queue number to
 * the inherited exam-seating fields, and it has its own bulk-table mapping and the Technologies
 * import group. Identity is participant plus exam, so moving a participant to another station or
 * auditorium keeps the record's identity. CompareTo checks only Queue and the deletion flag.
 * GetDirtyStationExamAuditory derives a station-exam-auditorium record from the seat.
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
  /// Рассадка участников на устные экзамены. Identity: Participant, Exam.
  /// </summary>
  [Serializable]
  [Description("Рассадка участников на устные экзамены")]
  [BulkTable(tableName: "orl_ParticipantsExamPStation", schemaName: "ParticipantsExamPStation", RootTagName = "ArrayOfParticipantsVerbalExamPlacesOnStationDto")]
  public class ParticipantsVerbalExamPlacesOnStationDto : ParticipantsExamPlacesOnStationDto, IEquatable<ParticipantsVerbalExamPlacesOnStationDto>, IDtoProcessorAccepter
  {
    /// <summary>
    /// This is the only field declared here, and it is the only data field CompareTo checks besides
    /// IsDeleted.
    /// </summary>
    public int Queue { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // The exact type test keeps a base-class seating record from ever equalling this verbal one,
      // even with the same participant and exam.
      if (obj.GetType() != typeof(ParticipantsVerbalExamPlacesOnStationDto))
        return false;
      return Equals((ParticipantsVerbalExamPlacesOnStationDto)obj);
    }

    public Boolean Equals(ParticipantsVerbalExamPlacesOnStationDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Station, AuditoriumCode and Queue are excluded, so a reseated participant is still the
      // same record.
      return other.Participant.Equals(Participant)
        && other.Exam == Exam;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Participant.GetHashCode();
        hash = hash * 37 + Exam.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantsVerbalExamPlacesOnStationDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Queue, Queue), "Queue")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      // Reaching here means Queue and IsDeleted match; inherited fields such as Station or
      // AuditoriumCode were not compared by this override.
      return 0;
    }

    public override ImportGroup ImportGroup
    {
      // The group is fixed for the type and does not depend on any field value.
      get { return ImportGroup.Technologies; }
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    /// <summary> Назначение аудитории устной части: the verbal seat is never in a preparation auditorium </summary>
    public StationExamAuditoryDto GetDirtyStationExamAuditory()
    {
      // Each call builds a fresh object from Region, Station, Exam and AuditoriumCode, so later
      // edits to this seat do not reach an object returned earlier.
      return new StationExamAuditoryDto { Region = Region, Station = Station, Exam = Exam, AuditoriumCode = AuditoriumCode, IsPreparation = false };
    }
  }
}
