/*
 * Participant category reference record keyed by CategoryCode, with CSV column mapping. Equality
 * and hashing use the code only, while CompareTo compares the code, id, name, school type, sort
 * order and deletion flag to detect changes. SchoolTypeDto is an XML-ignored link to the
 * category's school type; it is filled from outside and never takes part in comparison.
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
  /// Категории участников. Identity: CategoryCode.
  /// </summary>
  [Serializable]
  [Description("Категории участников")]
  public class ParticipantCategoriesDto : DtoBase, IEquatable<ParticipantCategoriesDto>
  {
    [CsvColumn(Name = "CategoryCode", FieldIndex = 1)]
    public int CategoryCode { get; set; }

    [CsvColumn(Name = "CategoryID", FieldIndex = 2)]
    public int CategoryID { get; set; }

    [CsvColumn(Name = "CategoryName", FieldIndex = 3)]
    public string CategoryName { get; set; }

    /// <summary>
    /// Nullable, since a category may have no school type. In CompareTo two nulls count as equal,
    /// and a null against a value counts as a change.
    /// </summary>
    [CsvColumn(Name = "SchoolType", FieldIndex = 4)]
    public int? SchoolType { get; set; }

    /// <summary>
    /// XmlIgnore keeps the linked object out of XML, so only the SchoolType code is serialized.
    /// </summary>
    [XmlIgnore]
    public SchoolTypesDto SchoolTypeDto { get; set; }

    [CsvColumn(Name = "Сортировка", FieldIndex = 5)]
    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantCategoriesDto))
        return false;
      return Equals((ParticipantCategoriesDto)obj);
    }

    public Boolean Equals(ParticipantCategoriesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.CategoryCode == CategoryCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Example: code 3 hashes to 17*37 + 3 = 632.
        hash = hash * 37 + CategoryCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or a foreign type, 1 on any difference, and 0 otherwise. The
    /// two-argument Equals calls are the static object.Equals, so nullable and boxed values compare
    /// by value.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantCategoriesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.CategoryCode, CategoryCode), "CategoryCode")
        & CheckChanges(Equals(dto.CategoryID, CategoryID), "CategoryID")
        & CheckChanges(StringEquals(dto.CategoryName, CategoryName), "CategoryName")
        & CheckChanges(Equals(dto.SchoolType, SchoolType), "SchoolType")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
