/*
 * Records that a Participant is also registered at a School, with the pair of the two GUIDs as
 * identity. Besides XML and bulk-table use, it maps to CSV columns through CsvColumn attributes.
 * It also holds loaded ParticipantDto and SchoolDto objects, which take no part in XML, equality
 * or change checks. Visit hands it to the visitor's overload for this type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LINQtoCSV;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Доп. места регистрации участников. Identity: Participant, School.
  /// </summary>
  [Serializable]
  [Description("Доп. места регистрации участников")]
  [BulkTable(tableName: "rbd_SchoolParticipant", schemaName: "SchoolParticipant", RootTagName = "ArrayOfSchoolParticipantDto")]
  public class SchoolParticipantDto : RegionDtoBase, IEquatable<SchoolParticipantDto>, IDtoWithParticipant, IDtoWithSchool, IUidableDto, IDtoProcessorAccepter
  {
    /// <summary>
    /// The override only forwards to the base property so that CsvColumn can be attached to it.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    /// <summary>
    /// Columns are placed by FieldIndex, not by declaration order, so Region is column 4, after
    /// Participant at 3.
    /// </summary>
    [CsvColumn(Name = "Регион", FieldIndex = 4)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Участник", FieldIndex = 3)]
    public Guid Participant { get; set; }

    [CsvColumn(Name = "RegistrationDate", FieldIndex = 5)]
    public DateTime RegistrationDate { get; set; }

    [CsvColumn(Name = "ОО", FieldIndex = 6)]
    public Guid School { get; set; }

    public string UID { get; set; }

    [XmlIgnore]
    public ParticipantsDto ParticipantDto { get; set; }

    [XmlIgnore]
    public SchoolsDto SchoolDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SchoolParticipantDto))
        return false;
      return Equals((SchoolParticipantDto)obj);
    }

    public Boolean Equals(SchoolParticipantDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // A participant at two schools gives two distinct records, while the same pair with a
      // different RegistrationDate is equal.
      return other.Participant.Equals(Participant)
        && other.School.Equals(School);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Participant.GetHashCode();
        // The hash is (629 + Participant hash) * 37 + School hash, wrapping on overflow under
        // unchecked.
        hash = hash * 37 + School.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when Region, Participant, RegistrationDate, School or
    /// IsDeleted differ, and 0 otherwise. UID is not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SchoolParticipantDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
        & CheckChanges(Equals(dto.RegistrationDate, RegistrationDate), "RegistrationDate")
        & CheckChanges(Equals(dto.School, School), "ОО")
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
