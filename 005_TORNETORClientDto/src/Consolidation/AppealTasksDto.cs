/*
 * Holds one task row belonging to an appeal, identified only by DtoID from the base class. It maps
 * to the ac_AppealTasks result table through BulkTable. CompareTo compares region, new and old
 * values, task number, task type and IsDeleted. AppealUID and UID are not compared. Visit and
 * Collect dispatch the record to type-specific visitor and collector overloads.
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
  /// Задания апелляций. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Задания апелляций")]
  [BulkTable(tableName: "ac_AppealTasks", schemaName: "AppealTasks", RootTagName = "ArrayOfAppealTasksDto", IsResTable = true)]
  public class AppealTasksDto : RegionDtoBase, IEquatable<AppealTasksDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// Excluded from CompareTo and from identity, so changing it alone is reported as no change.
    /// </summary>
    public string AppealUID { get; set; }

    public string NewValue { get; set; }

    public string OldValue { get; set; }

    public int TaskNumber { get; set; }

    public int TaskType { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact type check, so derived types never compare equal.
      if (obj.GetType() != typeof(AppealTasksDto))
        return false;
      return Equals((AppealTasksDto)obj);
    }

    public Boolean Equals(AppealTasksDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // DtoID is the whole identity. TaskNumber or AppealUID do not affect equality.
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // 629 + DtoID.GetHashCode(), with overflow wrapping.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Result codes: -1 for null or another type, 0 when region, values, task fields and IsDeleted
    /// all match, 1 otherwise.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AppealTasksDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.NewValue, NewValue), "NewValue")
        & CheckChanges(StringEquals(dto.OldValue, OldValue), "OldValue")
        & CheckChanges(Equals(dto.TaskNumber, TaskNumber), "TaskNumber")
        & CheckChanges(Equals(dto.TaskType, TaskType), "TaskType")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Double dispatch: the visitor's AppealTasksDto overload runs and its result is returned.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    /// <summary>
    /// Same dispatch as Visit, for a data collector, with no result.
    /// </summary>
    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
