/*
 * Holds one participant document record for exchange: its validity dates, name, description, type,
 * owning participant and UID. Equality and hashing use only DtoID, so two instances are the same
 * record whenever their ids match. CompareTo instead compares content field by field, fills
 * Changes through the base class and returns 1 on any difference. Visit hands the record to the
 * visitor's overload for this type.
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
  /// Документы участников. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Документы участников")]
  [BulkTable(tableName: "rbd_ParticipantDocuments", schemaName: "ParticipantDocuments", RootTagName = "ArrayOfParticipantDocumentsDto")]
  public class ParticipantDocumentsDto : DtoCreateDateBase, IEquatable<ParticipantDocumentsDto>, IDtoWithParticipant, IUidableDto, IDtoProcessorAccepter
  {
    public DateTime? DateFrom { get; set; }

    public DateTime? DateTo { get; set; }

    public string DocumentDescription { get; set; }

    public string DocumentName { get; set; }

    public ParticipantDocumentType DocumentType { get; set; }

    public Guid Participant { get; set; }

    public string UID { get; set; }

    /// <summary>
    /// Linked participant record, kept out of the XML by XmlIgnore, so only the Participant guid
    /// travels.
    /// </summary>
    [XmlIgnore]
    public ParticipantsDto ParticipantDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantDocumentsDto))
        return false;
      return Equals((ParticipantDocumentsDto)obj);
    }

    public Boolean Equals(ParticipantDocumentsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Only the id decides equality; differences in content are left to CompareTo.
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // unchecked lets the multiply-add wrap instead of throwing; the result is 629 plus the
        // DtoID hash.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantDocumentsDto;
      if (dto == null)
        return -1;

      // Changes is cleared first so it lists only this call's differences; UID and ParticipantDto
      // are not compared, so they never appear there.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.DateFrom, DateFrom), "DateFrom")
        & CheckChanges(Equals(dto.DateTo, DateTo), "DateTo")
        & CheckChanges(StringEquals(dto.DocumentDescription, DocumentDescription), "DocumentDescription")
        & CheckChanges(StringEquals(dto.DocumentName, DocumentName), "DocumentName")
        & CheckChanges(Equals(dto.DocumentType, DocumentType), "DocumentType")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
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
