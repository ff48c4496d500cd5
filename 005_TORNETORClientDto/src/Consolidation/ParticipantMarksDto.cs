/*
 * Holds a participant's Mark5 value for an exam date, keyed by ParticipantId and ExamDate. Only
 * ExamDate, Mark5, ParticipantId and the base state are serialized. The XmlIgnore members carry
 * other result columns from a query and play no part in equality or CompareTo. Unlike the other
 * records here, it has no BulkTable attribute and no visitor or collector hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto.Consolidation
{
  /// <summary>
  /// Оценки участников. Identity: ParticipantId, ExamDate.
  /// </summary>
  [Serializable]
  [Description("Оценки участников")]
  public class ParticipantMarksDto : RegionDtoBase, IEquatable<ParticipantMarksDto>
  {
    public DateTime ExamDate { get; set; }

    public int Mark5 { get; set; }

    public Guid ParticipantId { get; set; }

    /// <summary> The other columns ResMarks' FindDtoAllbySubject_Query selects </summary>
    [XmlIgnore]
    public Guid HumanTestId { get; set; }
    [XmlIgnore]
    public int PrimaryMark { get; set; }
    [XmlIgnore]
    public int PercentMark { get; set; }
    [XmlIgnore]
    public int PrimaryMarkA { get; set; }
    [XmlIgnore]
    public string TestResultA { get; set; }
    [XmlIgnore]
    public int PrimaryMarkB { get; set; }
    [XmlIgnore]
    public string TestResultB { get; set; }
    [XmlIgnore]
    public int PrimaryMarkC { get; set; }
    [XmlIgnore]
    public string TestResultC { get; set; }
    [XmlIgnore]
    public int PrimaryMarkD { get; set; }
    [XmlIgnore]
    public string TestResultD { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantMarksDto))
        return false;
      return Equals((ParticipantMarksDto)obj);
    }

    public Boolean Equals(ParticipantMarksDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // DateTime equality compares ticks only. Two dates a second apart are different keys, while
      // equal ticks with a different DateTimeKind count as the same key.
      return other.ParticipantId.Equals(ParticipantId)
        && other.ExamDate.Equals(ExamDate);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // unchecked lets the multiply wrap: (17 * 37 + participantHash) * 37 + dateHash.
        hash = hash * 37 + ParticipantId.GetHashCode();
        hash = hash * 37 + ExamDate.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any of the four checks is false, and 0
    /// otherwise. None of the XmlIgnore result columns are compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantMarksDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.ExamDate, ExamDate), "Дата экзамена")
        & CheckChanges(Equals(dto.Mark5, Mark5), "Mark5")
        & CheckChanges(Equals(dto.ParticipantId, ParticipantId), "ParticipantId")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
