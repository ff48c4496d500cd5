/*
 * Holds one CSV-mapped deadline record: an object type code, its lock date and an optional active
 * flag. Equals and GetHashCode rest only on LockDateID, while CompareTo checks the content fields
 * and reports whether any of them differ.
 */
using System;
using System.Collections.Generic;
using TORNETOR.Client.Dto.Interfaces;
using LINQtoCSV;

namespace TORNETOR.Client.Dto
{
  [Serializable]
  [System.ComponentModel.Description("Сроки внесения сведений")]
  public class LockDatesDto : DtoBase, IEquatable<LockDatesDto>
  {
    public Int32 LockDateID { get; set; }

    [CsvColumn(Name = "Код", FieldIndex = 1)]
    public Int32 ObjectTypeCode { get; set; }

    [CsvColumn(Name = "Дата", FieldIndex = 2)]
    public DateTime LockDate { get; set; }

    public virtual Boolean? IsActive { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      
      if (ReferenceEquals(this, obj))
        return true;
      
      if (obj.GetType() != typeof(LockDatesDto))
        return false;

      return Equals((LockDatesDto)obj);
    }

    public Boolean Equals(LockDatesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;

      if (ReferenceEquals(this, other))
        return true;

      // Only the ID decides equality, so two records with the same ID but different codes or dates
      // are equal.
      return other.LockDateID == LockDateID;
    }

    public override Int32 GetHashCode()
    {
      // Hash uses the same ID that Equals compares, so equal objects get equal hashes.
      return LockDateID*397;
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;

      LockDatesDto dto = obj as LockDatesDto;
      
      if (dto == null)
      {
        return -1;
      }

      ClearChanges();

      // The non-short-circuit & runs every CheckChanges call even after a mismatch. IsActive needs
      // both tests: null against false gives equal GetValueOrDefault values but different
      // HasValue, so it counts as a change.
      if (!(flag
        & CheckChanges(dto.ObjectTypeCode == ObjectTypeCode, "Код")
        & CheckChanges(dto.LockDate == LockDate, "Дата")
        & CheckChanges(dto.IsActive.GetValueOrDefault() == IsActive.GetValueOrDefault() && dto.IsActive.HasValue == IsActive.HasValue, "Активная")
        ))
      {
        return 1;
      }
      
      return 0;
    }
  }
}
