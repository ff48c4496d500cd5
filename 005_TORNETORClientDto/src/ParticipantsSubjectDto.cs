/*
 * Holds one ordinary subject of one participant, with identity Participant plus SubjectCode.
 * Unlike the profiling-subject record it has no UID, no bulk-table mapping and no visitor hook.
 * CompareTo returns 1 when region, participant, subject or deletion flag differ, 0 when none do,
 * and -1 for null or another type.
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
  /// Предметы участников. Identity: Participant, SubjectCode.
  /// </summary>
  [Serializable]
  [Description("Предметы участников")]
  public class ParticipantsSubjectDto : RegionDtoBase, IEquatable<ParticipantsSubjectDto>, IDtoWithParticipant
  {
    public Guid Participant { get; set; }

    public int SubjectCode { get; set; }

    /// <summary>
    /// XmlSerializer skips this link, so it is null after deserializing until assigned.
    /// </summary>
    [XmlIgnore]
    public ParticipantsDto ParticipantDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantsSubjectDto))
        return false;
      return Equals((ParticipantsSubjectDto)obj);
    }

    public Boolean Equals(ParticipantsSubjectDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Region and IsDeleted play no part here, so they can change without changing the record's
      // identity.
      return other.Participant.Equals(Participant)
        && other.SubjectCode == SubjectCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Participant.GetHashCode();
        // For a participant hash h and SubjectCode 4 the result is (17*37 + h)*37 + 4 = (629 +
        // h)*37 + 4, wrapping on overflow.
        hash = hash * 37 + SubjectCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantsSubjectDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
        & CheckChanges(Equals(dto.SubjectCode, SubjectCode), "Предмет")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
