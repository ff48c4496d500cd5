/*
 * Reference record for locality types whose identity is LocalityTypeCode alone. Equals and
 * GetHashCode use only that code, so set and dictionary lookups match by code, while CompareTo
 * checks every stored field and reports whether any of them changed. Used together, a record is
 * first found by its code and CompareTo then tells whether its contents differ.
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
  /// Типы населённых пунктов. Identity: LocalityTypeCode.
  /// </summary>
  [Serializable]
  [Description("Типы населённых пунктов")]
  public class LocalityTypeDto : DtoBase, IEquatable<LocalityTypeDto>
  {
    public int LocalityTypeCode { get; set; }

    public int LocalityTypeID { get; set; }

    public string LocalityTypeName { get; set; }

    public string LocalityTypeShName { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact type check, so an instance of a subclass never equals a LocalityTypeDto, even with
      // the same code.
      if (obj.GetType() != typeof(LocalityTypeDto))
        return false;
      return Equals((LocalityTypeDto)obj);
    }

    public Boolean Equals(LocalityTypeDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.LocalityTypeCode == LocalityTypeCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Example: code 5 gives 17*37 + 5 = 634, and equal codes always give equal hashes, which
        // matches Equals.
        hash = hash * 37 + LocalityTypeCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 when obj is null or another type, 1 when any listed field differs, and 0
    /// otherwise, so it is a change test rather than an ordering. Name, short name and sort order
    /// can all differ while Equals still reports true.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as LocalityTypeDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.LocalityTypeCode, LocalityTypeCode), "LocalityTypeCode")
        & CheckChanges(Equals(dto.LocalityTypeID, LocalityTypeID), "LocalityTypeID")
        & CheckChanges(StringEquals(dto.LocalityTypeName, LocalityTypeName), "LocalityTypeName")
        & CheckChanges(StringEquals(dto.LocalityTypeShName, LocalityTypeShName), "LocalityTypeShName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
