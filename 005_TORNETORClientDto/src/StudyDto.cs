/*
 * Holds one form-of-study record, mapped to a CSV row through the CsvColumn attributes, whose
 * FieldIndex values order the columns Code, Имя, Сортировка. Identity is Code alone for Equals and
 * GetHashCode. CompareTo returns 0 only when Code, Name, SortBy and IsDeleted all match, 1 when
 * any differ, and -1 when the argument is null or not a StudyDto.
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
  /// Формы обучения. Identity: Code.
  /// </summary>
  [Serializable]
  [Description("Формы обучения")]
  public class StudyDto : DtoBase, IEquatable<StudyDto>
  {
    [CsvColumn(Name = "Code", FieldIndex = 1)]
    public int Code { get; set; }

    [CsvColumn(Name = "Имя", FieldIndex = 2)]
    public string Name { get; set; }

    [CsvColumn(Name = "Сортировка", FieldIndex = 3)]
    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(StudyDto))
        return false;
      return Equals((StudyDto)obj);
    }

    public Boolean Equals(StudyDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.Code == Code;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Code.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StudyDto;
      if (dto == null)
        return -1;

      // ClearChanges stays ahead of the checks. The labels they pass are the CsvColumn names
      // above, so a reported change can be matched to its CSV column.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Code, Code), "Code")
        & CheckChanges(StringEquals(dto.Name, Name), "Имя")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
