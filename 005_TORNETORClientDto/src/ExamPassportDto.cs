/*
 * Represents an exam pass for one participant and one exam, identified by the Participant guid and
 * the Exam int. Equals and GetHashCode use that pair, and CompareTo walks the stored fields and
 * flags differences. ExamPassStatusInt is an integer view over ExamPassStatus for query results.
 * The two XmlIgnore links hold the related participant and participant-exam records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Пропуска на экзамен. Identity: Participant, Exam.
  /// </summary>
  [Serializable]
  [Description("Пропуска на экзамен")]
  public class ExamPassportDto : RegionDtoBase, IEquatable<ExamPassportDto>, IDtoWithParticipantExam, IDtoWithParticipant
  {
    public int Exam { get; set; }

    /// <summary>
    /// Nullable, so CompareTo treats a null against a date as a change and two nulls as unchanged.
    /// </summary>
    public DateTime? ExamPassLastPrintDate { get; set; }

    public ExamPassType ExamPassStatus { get; set; }

    /// <summary> ExamPassStatus as RbdExamPassport's DTO query selects it (CAST(ep.ExamPassStatus as INTEGER) as ExamPassStatusInt) </summary>
    [XmlIgnore]
    public int ExamPassStatusInt { get { return (int)ExamPassStatus; } set { ExamPassStatus = (ExamPassType)value; } }

    public Guid Participant { get; set; }

    public Guid ParticipantExamId { get; set; }

    public int ParticipantsExamsPropertyId { get; set; }

    /// <summary>
    /// Linked records are kept out of XML and are never compared.
    /// </summary>
    [XmlIgnore]
    public ParticipantsExamsDto ParticipantExamDto { get; set; }

    [XmlIgnore]
    public ParticipantsDto ParticipantDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // This is an exact type test, so derived-class instances never compare equal.
      if (obj.GetType() != typeof(ExamPassportDto))
        return false;
      return Equals((ExamPassportDto)obj);
    }

    public Boolean Equals(ExamPassportDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // ParticipantExamId and ParticipantsExamsPropertyId are not part of identity, so two passes
      // for the same participant and exam are equal even when those ids differ.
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

    /// <summary>
    /// Returns -1 for null or another type, 1 when any check is false, and 0 otherwise. The linked
    /// DTOs are not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ExamPassportDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.ExamPassLastPrintDate, ExamPassLastPrintDate), "ExamPassLastPrintDate")
        & CheckChanges(Equals(dto.ExamPassStatus, ExamPassStatus), "ExamPassStatus")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
        & CheckChanges(Equals(dto.ParticipantExamId, ParticipantExamId), "ParticipantExamId")
        & CheckChanges(Equals(dto.ParticipantsExamsPropertyId, ParticipantsExamsPropertyId), "ParticipantsExamsPropertyId")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
