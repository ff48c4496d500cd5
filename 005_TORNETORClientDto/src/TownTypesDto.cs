/*
 * Holds one settlement-type record mapped to four CSV columns in the FieldIndex order SortBy,
 * TownTypeCode, TownTypeID, TownTypeName. Equals and GetHashCode use TownTypeCode only, so
 * TownTypeID plays no part in identity. CompareTo compares all four properties plus IsDeleted,
 * returning 1 on any difference, 0 on none, and -1 for null or a non-TownTypesDto.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LINQtoCSV;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Типы населённых пунктов. Identity: TownTypeCode.
  /// </summary>
  [Serializable]
  [Description("Типы населённых пунктов")]
  public class TownTypesDto : DtoBase, IEquatable<TownTypesDto>
  {
    [CsvColumn(Name = "Сортировка", FieldIndex = 1)]
    public int SortBy { get; set; }

    [CsvColumn(Name = "TownTypeCode", FieldIndex = 2)]
    public int TownTypeCode { get; set; }

    /// <summary>
    /// Both a code and an ID are kept, but identity ignores this one, so two rows with the same
    /// code and different IDs are equal.
    /// </summary>
    [CsvColumn(Name = "TownTypeID", FieldIndex = 3)]
    public int TownTypeID { get; set; }

    [CsvColumn(Name = "TownTypeName", FieldIndex = 4)]
    public string TownTypeName { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(TownTypesDto))
        return false;
      return Equals((TownTypesDto)obj);
    }

    public Boolean Equals(TownTypesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.TownTypeCode == TownTypeCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // TownTypeCode 4 hashes to 17*37+4 = 633.
        hash = hash * 37 + TownTypeCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as TownTypesDto;
      if (dto == null)
        return -1;

      // The labels below match the CsvColumn names, Сортировка included, so each recorded change
      // points back to its column.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(Equals(dto.TownTypeCode, TownTypeCode), "TownTypeCode")
        & CheckChanges(Equals(dto.TownTypeID, TownTypeID), "TownTypeID")
        & CheckChanges(StringEquals(dto.TownTypeName, TownTypeName), "TownTypeName")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
