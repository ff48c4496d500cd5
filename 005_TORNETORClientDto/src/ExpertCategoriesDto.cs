/*
 * A lookup record for expert categories identified by ExpertCategoryCode, with CSV column
 * attributes ordering code, ID, name and sort order. Two read-only nullable wrappers expose the ID
 * and code without adding state. Equality and hashing use only the code, while CompareTo checks
 * all four stored fields plus IsDeleted, returning -1 for a foreign type, 1 on any difference and
 * 0 otherwise.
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
  /// Категории экспертов. Identity: ExpertCategoryCode.
  /// </summary>
  [Serializable]
  [Description("Категории экспертов")]
  public class ExpertCategoriesDto : DtoBase, IEquatable<ExpertCategoriesDto>
  {
    [CsvColumn(Name = "ExpertCategoryCode", FieldIndex = 1)]
    public int ExpertCategoryCode { get; set; }

    [CsvColumn(Name = "ExpertCategoryID", FieldIndex = 2)]
    public int ExpertCategoryID { get; set; }

    [CsvColumn(Name = "ExpertCategoryName", FieldIndex = 3)]
    public string ExpertCategoryName { get; set; }

    [CsvColumn(Name = "Сортировка", FieldIndex = 4)]
    public int SortBy { get; set; }

    /// <summary>
    /// Wraps the int ID in a nullable that is never null. XmlIgnore keeps this derived value out of
    /// XML.
    /// </summary>
    [XmlIgnore]
    public Int32? Id
    {
      get { return ExpertCategoryID; }
    }

    /// <summary>
    /// Wraps the int code in a nullable that is never null, and is not serialized to XML.
    /// </summary>
    [XmlIgnore]
    public Int32? Code
    {
      get { return ExpertCategoryCode; }
    }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact runtime type is required, so derived instances never equal this one.
      if (obj.GetType() != typeof(ExpertCategoriesDto))
        return false;
      return Equals((ExpertCategoriesDto)obj);
    }

    public Boolean Equals(ExpertCategoriesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // ID and name are ignored here. Two rows with code 1 and different IDs are Equal, but
      // CompareTo returns 1.
      return other.ExpertCategoryCode == ExpertCategoryCode;
    }

    /// <summary>
    /// Hash is 629 plus the code, for example code 1 gives 630.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + ExpertCategoryCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      // Null or another type returns -1 before ClearChanges.
      var dto = obj as ExpertCategoriesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.ExpertCategoryCode, ExpertCategoryCode), "ExpertCategoryCode")
        & CheckChanges(Equals(dto.ExpertCategoryID, ExpertCategoryID), "ExpertCategoryID")
        & CheckChanges(StringEquals(dto.ExpertCategoryName, ExpertCategoryName), "ExpertCategoryName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
