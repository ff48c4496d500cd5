/*
 * Describes one entry of a code list keyed by SchoolPropertyCode, with its ID, name and sort value
 * mapped to CSV columns 1 to 4. Equals and GetHashCode rely only on the code. CompareTo compares
 * all four stored fields plus IsDeleted to report a change between two matched entries.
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
  /// Организационно-правовые формы ОО. Identity: SchoolPropertyCode.
  /// </summary>
  [Serializable]
  [Description("Организационно-правовые формы ОО")]
  public class SchoolPropertiesDto : DtoBase, IEquatable<SchoolPropertiesDto>
  {
    /// <summary>
    /// Changing a FieldIndex moves the column in CSV read or written through LINQtoCSV, so existing
    /// files stop lining up.
    /// </summary>
    [CsvColumn(Name = "SchoolPropertyCode", FieldIndex = 1)]
    public short SchoolPropertyCode { get; set; }

    [CsvColumn(Name = "SchoolPropertyID", FieldIndex = 2)]
    public short SchoolPropertyID { get; set; }

    [CsvColumn(Name = "SchoolPropertyName", FieldIndex = 3)]
    public string SchoolPropertyName { get; set; }

    [CsvColumn(Name = "Сортировка", FieldIndex = 4)]
    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SchoolPropertiesDto))
        return false;
      return Equals((SchoolPropertiesDto)obj);
    }

    public Boolean Equals(SchoolPropertiesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Compares the short codes by value; the other fields may differ and the two entries still
      // count as equal.
      return other.SchoolPropertyCode == SchoolPropertyCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + SchoolPropertyCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 if any of the five checks fails and 0 otherwise.
    /// Either operand order gives the same 1.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SchoolPropertiesDto;
      if (dto == null)
        return -1;

      // Runs before the checks so the recorded changes belong to this comparison alone.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SchoolPropertyCode, SchoolPropertyCode), "SchoolPropertyCode")
        & CheckChanges(Equals(dto.SchoolPropertyID, SchoolPropertyID), "SchoolPropertyID")
        & CheckChanges(StringEquals(dto.SchoolPropertyName, SchoolPropertyName), "SchoolPropertyName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
