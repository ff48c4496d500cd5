/*
 * Holds one entry of a participant's exam history: the action, exam day, date and the
 * participant-exam record it concerns. Identity is the integer HistoryId alone. CompareTo checks
 * the stored fields, records each difference in Changes and returns 1 when any differ.
 * ActionTypeProperty lets the history query select the enum as an integer.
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
  /// История экзаменов участников. Identity: HistoryId.
  /// </summary>
  [Serializable]
  [Description("История экзаменов участников")]
  public class ParticipantsExamsHistoryDto : DtoCreateDateBase, IEquatable<ParticipantsExamsHistoryDto>, IDtoWithParticipant
  {
    public PEActionType ActionType { get; set; }

    /// <summary> ActionType as RbdParticipantsExamsHistory's DTO query selects it (CAST(peh.ActionType AS INTEGER) as ActionTypeProperty) </summary>
    [XmlIgnore]
    public int ActionTypeProperty { get { return (int)ActionType; } set { ActionType = (PEActionType)value; } }

    public int Exam { get; set; }

    /// <summary>
    /// DateTime equality in CompareTo compares ticks only, so values with equal ticks but a
    /// different Kind count as unchanged.
    /// </summary>
    public DateTime HistoryDate { get; set; }

    public int HistoryId { get; set; }

    public Guid Participant { get; set; }

    public Guid ParticipantExamId { get; set; }

    /// <summary>
    /// Linked participant, kept out of the XML; only the Participant guid is serialized.
    /// </summary>
    [XmlIgnore]
    public ParticipantsDto ParticipantDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantsExamsHistoryDto))
        return false;
      return Equals((ParticipantsExamsHistoryDto)obj);
    }

    public Boolean Equals(ParticipantsExamsHistoryDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Entries with the same HistoryId are equal even if every other field differs.
      return other.HistoryId == HistoryId;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // An Int32 hashes to itself, so the result is 629 + HistoryId; HistoryId 10 gives 639.
        hash = hash * 37 + HistoryId.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantsExamsHistoryDto;
      if (dto == null)
        return -1;

      // HistoryId is compared as well, but for two entries that are Equals it always matches.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.ActionType, ActionType), "ActionType")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.HistoryDate, HistoryDate), "HistoryDate")
        & CheckChanges(Equals(dto.HistoryId, HistoryId), "HistoryId")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
        & CheckChanges(Equals(dto.ParticipantExamId, ParticipantExamId), "ParticipantExamId")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
