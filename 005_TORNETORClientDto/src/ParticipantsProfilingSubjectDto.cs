/*
 * Holds one profiling subject of one participant, keyed by participant GUID and subject code, and
 * maps to a bulk-load table through the BulkTable attribute. Equals and GetHashCode use only that
 * pair. Two records that differ only in UID, Region or IsDeleted therefore count as one item in a
 * set or dictionary. CompareTo does not order records: it records which compared fields differ and
 * returns 1 if any do, 0 if none do, and -1 for null or another type. Visit passes the object to
 * the visitor overload for this exact type.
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
  /// Профильные предметы участников. Identity: Participant, SubjectCode.
  /// </summary>
  [Serializable]
  [Description("Профильные предметы участников")]
  [BulkTable(tableName: "rbd_ParticipantsProfSubject", schemaName: "ParticipantsProfSubject", RootTagName = "ArrayOfParticipantsProfilingSubjectDto")]
  public class ParticipantsProfilingSubjectDto : RegionDtoBase, IEquatable<ParticipantsProfilingSubjectDto>, IDtoWithParticipant, IUidableDto, IDtoProcessorAccepter
  {
    public Guid Participant { get; set; }

    public int SubjectCode { get; set; }

    public string UID { get; set; }

    /// <summary>
    /// XmlSerializer skips this property, so after an XML round trip it stays null until something
    /// assigns it.
    /// </summary>
    [XmlIgnore]
    public ParticipantsDto ParticipantDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // The exact type test means an instance of a derived class never equals this one, which
      // keeps Equals symmetric.
      if (obj.GetType() != typeof(ParticipantsProfilingSubjectDto))
        return false;
      return Equals((ParticipantsProfilingSubjectDto)obj);
    }

    public Boolean Equals(ParticipantsProfilingSubjectDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.Participant.Equals(Participant)
        && other.SubjectCode == SubjectCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // The unchecked block lets the multiply-add wrap on overflow instead of throwing, even in
        // a checked build.
        hash = hash * 37 + Participant.GetHashCode();
        hash = hash * 37 + SubjectCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantsProfilingSubjectDto;
      // Null or a foreign type returns before ClearChanges runs, so the change list from the
      // previous comparison is left as it was.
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

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }
  }
}
