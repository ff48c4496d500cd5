/*
 * Records that an auditorium, named by station and auditorium code, takes a given subject. It
 * keeps the auditorium's Guid and the UIDs alongside that key. Identity is Station, AuditoriumCode
 * and SubjectCode, and the same station-and-code pair also forms the AuditoriumSurrogateKey.
 * AuditoriumDto is an XmlIgnore lookup, so only the keys are serialized. CompareTo checks region,
 * code, id, station, subject and the deletion flag through CheckChanges and returns 0, 1 or -1.
 * Visit and Collect dispatch to the matching overloads.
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
  /// Предметы аудиторий. Identity: Station, AuditoriumCode, SubjectCode.
  /// </summary>
  [Serializable]
  [Description("Предметы аудиторий")]
  [BulkTable(tableName: "rbd_AuditoriumsSubjects", schemaName: "AuditoriumsSubjects", RootTagName = "ArrayOfAuditoriumsSubjectsDto")]
  public class AuditoriumsSubjectsDto : RegionDtoBase, IEquatable<AuditoriumsSubjectsDto>, IDtoWithAuditorium, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string AuditoriumCode { get; set; }

    public Guid AuditoriumId { get; set; }

    [XmlIgnore]
    public AuditoriumSurrogateKey AuditoriumSurrogateKey
    {
      // A new key is built on each read from the same pair that Equals uses. Equal links therefore
      // give equal keys, which works as a lookup into a dictionary of auditoriums.
      get { return new AuditoriumSurrogateKey(Station, AuditoriumCode); }
    }

    public string AuditoriumUID { get; set; }

    public Guid Station { get; set; }

    public string StationUID { get; set; }

    public int SubjectCode { get; set; }

    public string UID { get; set; }

    [XmlIgnore]
    public AuditoriumsDto AuditoriumDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(AuditoriumsSubjectsDto))
        return false;
      return Equals((AuditoriumsSubjectsDto)obj);
    }

    public Boolean Equals(AuditoriumsSubjectsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Identity uses the auditorium code, not AuditoriumId, so a link whose auditorium id differs
      // still matches on station, code and subject.
      return other.Station.Equals(Station)
        && String.Equals(other.AuditoriumCode, AuditoriumCode)
        && other.SubjectCode == SubjectCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Station.GetHashCode();
        hash = hash * 37 + (AuditoriumCode == null ? 0 : AuditoriumCode.GetHashCode());
        // The first two steps repeat AuditoriumsDto's hash, and then the subject is folded in. For
        // a base value h and subject 2 the result is h * 37 + 2.
        hash = hash * 37 + SubjectCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// AuditoriumId is compared here although it is not part of identity, so a changed id reports 1
    /// while Equals still holds. UID, AuditoriumUID and StationUID are not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AuditoriumsSubjectsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AuditoriumCode, AuditoriumCode), "Код аудитории")
        & CheckChanges(Equals(dto.AuditoriumId, AuditoriumId), "AuditoriumId")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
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

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
