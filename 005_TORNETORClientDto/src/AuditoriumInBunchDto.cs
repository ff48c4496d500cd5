/*
 * Links one auditorium to one oral-exam auditorium group, identified by the pair AuditoriumBunchId
 * and AuditoriumId. Equals and GetHashCode use only that pair, while CompareTo walks the stored
 * content fields and flags any difference. ExamForm is a typed view over ExamFormInt, which is the
 * value that is serialized and compared. The XmlIgnore members carry related records and the
 * group's exam date and priority for reading, and take no part in equality or comparison.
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
  /// Аудитории в группе на устный экзамен. Identity: AuditoriumBunchId, AuditoriumId.
  /// </summary>
  [Serializable]
  [Description("Аудитории в группе на устный экзамен")]
  [BulkTable(tableName: "orl_AuditoriumInBunch", schemaName: "AuditoriumInBunch", RootTagName = "ArrayOfAuditoriumInBunchDto")]
  public class AuditoriumInBunchDto : DtoCreateDateBase, IEquatable<AuditoriumInBunchDto>, IDtoWithStation, IDtoWithAuditorium, IDtoWithAuditoriumBunch, IUidableDto, IDtoProcessorAccepter
  {
    public Guid AuditoriumBunchId { get; set; }

    public string AuditoriumCode { get; set; }

    public Guid AuditoriumId { get; set; }

    /// <summary>
    /// This is a plain cast both ways with no range check, so an int with no matching ExamForm
    /// member still round-trips as that number.
    /// </summary>
    [XmlIgnore]
    public ExamForm ExamForm
    {
      get { return (ExamForm)ExamFormInt; }
      set { ExamFormInt = (Int32)value; }
    }

    public Guid Station { get; set; }

    public int ExamFormInt { get; set; }

    /// <summary> The bunch's exam date and priority, as AuditoriumInBunchDtoQuery selects them (ab.ExamDate, ab.Priority) </summary>
    [XmlIgnore]
    public string ExamDate { get; set; }

    /// <summary>
    /// Like ExamDate, Priority is kept out of XML, identity and CompareTo, so it only carries a
    /// value read alongside the row.
    /// </summary>
    [XmlIgnore]
    public int Priority { get; set; }

    public string UID { get; set; }

    [XmlIgnore]
    public StationsDto StationDto { get; set; }

    /// <summary>
    /// The linked auditorium and group records are not serialized and not compared. Only the guid
    /// keys above decide identity.
    /// </summary>
    [XmlIgnore]
    public AuditoriumsDto AuditoriumDto { get; set; }

    [XmlIgnore]
    public AuditoriumBunchDto AuditoriumBunchDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // This is an exact type test, so a derived-class instance never counts as equal.
      if (obj.GetType() != typeof(AuditoriumInBunchDto))
        return false;
      return Equals((AuditoriumInBunchDto)obj);
    }

    public Boolean Equals(AuditoriumInBunchDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.AuditoriumBunchId.Equals(AuditoriumBunchId)
        && other.AuditoriumId.Equals(AuditoriumId);
    }

    /// <summary>
    /// Combines both key parts in order: hash = (17 * 37 + bunchHash) * 37 + auditoriumHash.
    /// unchecked lets overflow wrap. Swapping the two guids usually changes the hash.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + AuditoriumBunchId.GetHashCode();
        hash = hash * 37 + AuditoriumId.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any listed check is false, and 0 otherwise.
    /// ExamDate, Priority, UID and the linked records are not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AuditoriumInBunchDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.AuditoriumBunchId, AuditoriumBunchId), "AuditoriumBunchId")
        & CheckChanges(StringEquals(dto.AuditoriumCode, AuditoriumCode), "Код аудитории")
        & CheckChanges(Equals(dto.AuditoriumId, AuditoriumId), "AuditoriumId")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(Equals(dto.ExamFormInt, ExamFormInt), "Форма экзамена")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override ImportGroup ImportGroup
    {
      get { return ImportGroup.Technologies; }
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }
  }
}
