/*
 * Holds one street-type record and compares it in two ways. Equality and hashing look only at
 * StreetTypeCode, while CompareTo checks every field plus IsDeleted against another instance. So
 * two objects with the same code but different names count as equal in a dictionary or set, yet
 * CompareTo still answers 1 for them.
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
  /// Типы улиц. Identity: StreetTypeCode.
  /// </summary>
  [Serializable]
  [Description("Типы улиц")]
  public class StreetTypeDto : DtoBase, IEquatable<StreetTypeDto>
  {
    public int SortBy { get; set; }

    public int StreetTypeCode { get; set; }

    public int StreetTypeID { get; set; }

    public string StreetTypeName { get; set; }

    public string StreetTypeShName { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // The exact type is demanded, so an instance of a derived class is never equal to a
      // StreetTypeDto, even with the same code.
      if (obj.GetType() != typeof(StreetTypeDto))
        return false;
      return Equals((StreetTypeDto)obj);
    }

    public Boolean Equals(StreetTypeDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.StreetTypeCode == StreetTypeCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Int32.GetHashCode returns the value itself, so code 5 gives 17*37+5 = 634. Unchecked
        // lets a very large code wrap around instead of throwing OverflowException.
        hash = hash * 37 + StreetTypeCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StreetTypeDto;
      // A null argument also lands here, because the as cast yields null for it just as for an
      // object of another type.
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(Equals(dto.StreetTypeCode, StreetTypeCode), "StreetTypeCode")
        & CheckChanges(Equals(dto.StreetTypeID, StreetTypeID), "StreetTypeID")
        & CheckChanges(StringEquals(dto.StreetTypeName, StreetTypeName), "StreetTypeName")
        & CheckChanges(StringEquals(dto.StreetTypeShName, StreetTypeShName), "StreetTypeShName")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
