/*
 * Assigns a participant's exam to a school (ОО) for a credit test. The record is identified by
 * Participant and Exam, and ParticipantExamId links it to the registration. It accepts the
 * processing visitor but, unlike the station DTOs, has no Collect method and does not override
 * ImportGroup.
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
  /// Назначение участника на зачет. Identity: Participant, Exam.
  /// </summary>
  [Serializable]
  [Description("Назначение участника на зачет")]
  [BulkTable(tableName: "rbd_ParticipantsExamsOnSchool", schemaName: "ParticipantsExamsOnSchool", RootTagName = "ArrayOfParticipantsExamsOnSchoolDto")]
  public class ParticipantsExamsOnSchoolDto : DtoCreateDateBase, IEquatable<ParticipantsExamsOnSchoolDto>, IUidableDto, IDtoProcessorAccepter
  {
    public int Exam { get; set; }

    public Guid Participant { get; set; }

    /// <summary>
    /// Link to the registration record. CompareTo checks it, but it is not part of identity.
    /// </summary>
    public Guid ParticipantExamId { get; set; }

    public Guid School { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantsExamsOnSchoolDto))
        return false;
      return Equals((ParticipantsExamsOnSchoolDto)obj);
    }

    public Boolean Equals(ParticipantsExamsOnSchoolDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // A participant assigned to two schools for the same exam day still counts as one record
      // under this equality.
      return other.Participant.Equals(Participant)
        && other.Exam == Exam;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Participant.GetHashCode();
        // With Exam 3 the hash is (629 + participantHash) * 37 + 3, and it wraps on overflow
        // because of unchecked.
        hash = hash * 37 + Exam.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when region, exam, participant, registration link,
    /// school or the deletion mark differ, and 0 otherwise. UID is not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantsExamsOnSchoolDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
        & CheckChanges(Equals(dto.ParticipantExamId, ParticipantExamId), "ParticipantExamId")
        & CheckChanges(Equals(dto.School, School), "ОО")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Double dispatch on the concrete type. The visitor's result is passed back unchanged.
      return visitor.Visit(this);
    }
  }
}
