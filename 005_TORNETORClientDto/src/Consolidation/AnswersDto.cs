/*
 * Holds one answer row, identified only by the inherited DtoID. BulkTable maps it to res_Answers,
 * marked as a result table. CompareTo compares region, the three string values, task number, task
 * type and IsDeleted. Visit and Collect route the record to the matching overload of a processor
 * visitor or data collector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto.Consolidation
{
  /// <summary>
  /// Ответы. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Ответы")]
  [BulkTable(tableName: "res_Answers", schemaName: "Answers", RootTagName = "ArrayOfAnswersDto", IsResTable = true)]
  public class AnswersDto : RegionDtoBase, IEquatable<AnswersDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string AnswerValue { get; set; }

    public string CategoryValue { get; set; }

    /// <summary>
    /// Not compared in CompareTo, so a change here alone yields 0.
    /// </summary>
    public string HumanTestUID { get; set; }

    public string ReplaceValue { get; set; }

    public int TaskNumber { get; set; }

    public int TaskTypeCode { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact runtime type required: a subclass of AnswersDto never equals one.
      if (obj.GetType() != typeof(AnswersDto))
        return false;
      return Equals((AnswersDto)obj);
    }

    public Boolean Equals(AnswersDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Only DtoID decides equality. Two rows for the same task with identical values are distinct
      // if their DtoIDs differ.
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // The hash is 17 * 37 plus DtoID's hash, which is 629 + DtoID.GetHashCode() under
        // unchecked wrapping.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or a foreign type and 0 on a full match. It returns 1 when any compared
    /// field differs, and all checks still run so every difference is recorded.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AnswersDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AnswerValue, AnswerValue), "AnswerValue")
        & CheckChanges(StringEquals(dto.CategoryValue, CategoryValue), "CategoryValue")
        & CheckChanges(StringEquals(dto.ReplaceValue, ReplaceValue), "ReplaceValue")
        & CheckChanges(Equals(dto.TaskNumber, TaskNumber), "TaskNumber")
        & CheckChanges(Equals(dto.TaskTypeCode, TaskTypeCode), "TaskTypeCode")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Passing this with its static type selects the AnswersDto overload of the visitor.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    /// <summary>
    /// Collector counterpart of Visit, with no return value.
    /// </summary>
    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
