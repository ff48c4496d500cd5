/*
 * Holds one subject record mapped to ten CSV columns, whose FieldIndex values 1 to 10 fix the
 * column order. Equality and hashing rest on SubjectCode alone, so two rows of the same subject
 * under different SchemeVersionID values are equal and share a hash. CompareTo instead checks all
 * ten fields and IsDeleted, answering 0 when all match, 1 when any differ, and -1 for null or
 * another type. ToString gives SubjectName for display.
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
  /// Предметы. Identity: SubjectCode.
  /// </summary>
  [Serializable]
  [Description("Предметы")]
  public class SubjectsDto : DtoBase, IEquatable<SubjectsDto>, IDtoWithSchemeVersion
  {
    [CsvColumn(Name = "NeedThirdCheck", FieldIndex = 1)]
    public bool NeedThirdCheck { get; set; }

    /// <summary>
    /// CompareTo compares this through boxed decimal equality, which ignores scale, so 1.0 and 1.00
    /// count as the same version.
    /// </summary>
    [CsvColumn(Name = "SchemeVersionID", FieldIndex = 2)]
    public decimal SchemeVersionID { get; set; }

    [CsvColumn(Name = "Предмет", FieldIndex = 3)]
    public int SubjectCode { get; set; }

    [CsvColumn(Name = "SubjectGlobalID", FieldIndex = 4)]
    public int SubjectGlobalID { get; set; }

    [CsvColumn(Name = "SubjectName", FieldIndex = 5)]
    public string SubjectName { get; set; }

    [CsvColumn(Name = "TaskAmountA", FieldIndex = 6)]
    public int TaskAmountA { get; set; }

    [CsvColumn(Name = "TaskAmountB", FieldIndex = 7)]
    public int TaskAmountB { get; set; }

    [CsvColumn(Name = "TaskAmountC", FieldIndex = 8)]
    public int TaskAmountC { get; set; }

    [CsvColumn(Name = "TaskAmountD", FieldIndex = 9)]
    public int TaskAmountD { get; set; }

    [CsvColumn(Name = "Тип тестирования", FieldIndex = 10)]
    public int TestTypeCode { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // GetType must match exactly, so an instance of a subclass never equals a SubjectsDto.
      if (obj.GetType() != typeof(SubjectsDto))
        return false;
      return Equals((SubjectsDto)obj);
    }

    public Boolean Equals(SubjectsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.SubjectCode == SubjectCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // With SubjectCode 2 the hash is 17*37+2 = 631. Since only the code is hashed, the hash
        // stays consistent with Equals.
        hash = hash * 37 + SubjectCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SubjectsDto;
      if (dto == null)
        return -1;

      // Every CheckChanges label below repeats the CsvColumn name of its property. IsDeleted,
      // which this class does not map to a column, is labelled Удалено.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.NeedThirdCheck, NeedThirdCheck), "NeedThirdCheck")
        & CheckChanges(Equals(dto.SchemeVersionID, SchemeVersionID), "SchemeVersionID")
        & CheckChanges(Equals(dto.SubjectCode, SubjectCode), "Предмет")
        & CheckChanges(Equals(dto.SubjectGlobalID, SubjectGlobalID), "SubjectGlobalID")
        & CheckChanges(StringEquals(dto.SubjectName, SubjectName), "SubjectName")
        & CheckChanges(Equals(dto.TaskAmountA, TaskAmountA), "TaskAmountA")
        & CheckChanges(Equals(dto.TaskAmountB, TaskAmountB), "TaskAmountB")
        & CheckChanges(Equals(dto.TaskAmountC, TaskAmountC), "TaskAmountC")
        & CheckChanges(Equals(dto.TaskAmountD, TaskAmountD), "TaskAmountD")
        & CheckChanges(Equals(dto.TestTypeCode, TestTypeCode), "Тип тестирования")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary> Наименование предмета </summary>
    public override String ToString()
    {
      return SubjectName;
    }
  }
}
