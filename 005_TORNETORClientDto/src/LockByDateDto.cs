/*
 * Region-scoped lock record keyed by LockId. Equality and hashing use LockId only, while CompareTo
 * compares the region, document, exam, comment, status and locked object to decide whether a
 * stored lock changed. Matching records by LockId and then calling CompareTo separates new locks
 * from edited ones.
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
  /// Блокировки по срокам. Identity: LockId.
  /// </summary>
  [Serializable]
  [Description("Блокировки по срокам")]
  public class LockByDateDto : RegionDtoBase, IEquatable<LockByDateDto>
  {
    public string DocumentNumber { get; set; }

    public int ExamGlobalId { get; set; }

    public string LockComment { get; set; }

    public Guid LockId { get; set; }

    public LockStatusType LockStatusCode { get; set; }

    public Guid ObjectId { get; set; }

    public ObjectTypeCode ObjectTypeCode { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact type match, so subclasses are never equal.
      if (obj.GetType() != typeof(LockByDateDto))
        return false;
      return Equals((LockByDateDto)obj);
    }

    public Boolean Equals(LockByDateDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Region, ObjectId and the other fields play no part: two records with the same LockId are
      // equal even when everything else differs.
      return other.LockId.Equals(LockId);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + LockId.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or a foreign type, 1 if any field differs, and 0 otherwise. LockId is
    /// compared as well, so it only shows up as a change when CompareTo is called on records that
    /// Equals would not pair.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as LockByDateDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.DocumentNumber, DocumentNumber), "Номер документа")
        & CheckChanges(Equals(dto.ExamGlobalId, ExamGlobalId), "ExamGlobalId")
        & CheckChanges(StringEquals(dto.LockComment, LockComment), "LockComment")
        & CheckChanges(Equals(dto.LockId, LockId), "LockId")
        & CheckChanges(Equals(dto.LockStatusCode, LockStatusCode), "LockStatusCode")
        & CheckChanges(Equals(dto.ObjectId, ObjectId), "ObjectId")
        & CheckChanges(Equals(dto.ObjectTypeCode, ObjectTypeCode), "ObjectTypeCode")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
