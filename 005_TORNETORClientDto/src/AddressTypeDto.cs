/*
 * Holds a reference entry for an address type whose identity is AddressTypeCode alone. Equals and
 * GetHashCode use only that code, so two entries with the same code but a different AddressTypeID
 * or name are equal. CompareTo checks every stored field and the deletion flag through
 * CheckChanges and returns 0 when all match, 1 when any differs and -1 for a null or foreign
 * argument.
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
  /// Типы адресов. Identity: AddressTypeCode.
  /// </summary>
  [Serializable]
  [Description("Типы адресов")]
  public class AddressTypeDto : DtoBase, IEquatable<AddressTypeDto>
  {
    public int AddressTypeCode { get; set; }

    public int AddressTypeID { get; set; }

    public string AddressTypeName { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(AddressTypeDto))
        return false;
      return Equals((AddressTypeDto)obj);
    }

    public Boolean Equals(AddressTypeDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.AddressTypeCode == AddressTypeCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // For code 3 the result is 17 * 37 + 3 = 632, because an Int32 hashes to its own value.
        hash = hash * 37 + AddressTypeCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      // The as cast yields null both for a null argument and for any other type, and both cases
      // return -1.
      var dto = obj as AddressTypeDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.AddressTypeCode, AddressTypeCode), "AddressTypeCode")
        & CheckChanges(Equals(dto.AddressTypeID, AddressTypeID), "AddressTypeID")
        & CheckChanges(StringEquals(dto.AddressTypeName, AddressTypeName), "AddressTypeName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
