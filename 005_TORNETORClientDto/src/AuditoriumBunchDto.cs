/*
 * Describes one group of auditoriums for an oral exam as a serializable record. Equals and
 * GetHashCode look only at DtoID, while CompareTo checks each content field against another copy
 * and reports whether anything differs. Visit hands the record to a processing visitor, and
 * ImportGroup files it under the Technologies group. StationDto holds the linked station record
 * and is kept out of XML.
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
  /// Группы аудиторий на устный экзамен. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Группы аудиторий на устный экзамен")]
  [BulkTable(tableName: "orl_AuditoriumBunch", schemaName: "AuditoriumBunch", RootTagName = "ArrayOfAuditoriumBunchDto")]
  public class AuditoriumBunchDto : DtoCreateDateBase, IEquatable<AuditoriumBunchDto>, IDtoWithStation, IUidableDto, IDtoProcessorAccepter
  {
    public string BunchDescription { get; set; }

    public string BunchName { get; set; }

    public int BunchType { get; set; }

    public string ExamDate { get; set; }

    public LimitPotencial LimitPotencial { get; set; }

    public int Priority { get; set; }

    public Guid Station { get; set; }

    public string UID { get; set; }

    /// <summary>
    /// Linked station record. XmlIgnore keeps it out of serialized output, and neither equality nor
    /// CompareTo reads it, so filling it in or clearing it changes neither result.
    /// </summary>
    [XmlIgnore]
    public StationsDto StationDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // This is an exact type test rather than "is", so an instance of a derived class never
      // equals a base instance, and Equals stays symmetric.
      if (obj.GetType() != typeof(AuditoriumBunchDto))
        return false;
      return Equals((AuditoriumBunchDto)obj);
    }

    public Boolean Equals(AuditoriumBunchDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.DtoID.Equals(DtoID);
    }

    /// <summary>
    /// Uses the same single key as Equals. unchecked lets the multiply and add wrap instead of
    /// throwing: 17 * 37 = 629, plus the id's hash.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 when obj is null or not an AuditoriumBunchDto, 1 when any listed check comes back
    /// false, and 0 when all pass. UID and StationDto are not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AuditoriumBunchDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.BunchDescription, BunchDescription), "BunchDescription")
        & CheckChanges(StringEquals(dto.BunchName, BunchName), "BunchName")
        & CheckChanges(Equals(dto.BunchType, BunchType), "BunchType")
        & CheckChanges(StringEquals(dto.ExamDate, ExamDate), "Дата экзамена")
        & CheckChanges(Equals(dto.LimitPotencial, LimitPotencial), "ОВЗ")
        & CheckChanges(Equals(dto.Priority, Priority), "Priority")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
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
