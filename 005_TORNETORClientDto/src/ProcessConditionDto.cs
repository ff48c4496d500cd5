/*
 * Describes one processing state, identified only by its code. The ID, name and sort position are
 * payload that CompareTo checks for changes but that never affect equality or hashing. CompareTo
 * returns 1 on any difference in code, ID, name, sort position or deletion flag, 0 when nothing
 * differs, and -1 for null or another type.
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
  /// Состояния обработки. Identity: ProcessConditionCode.
  /// </summary>
  [Serializable]
  [Description("Состояния обработки")]
  public class ProcessConditionDto : DtoBase, IEquatable<ProcessConditionDto>
  {
    public int ProcessConditionCode { get; set; }

    public int ProcessConditionID { get; set; }

    public string ProcessConditionName { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ProcessConditionDto))
        return false;
      return Equals((ProcessConditionDto)obj);
    }

    public Boolean Equals(ProcessConditionDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Two states with the same code are equal even if their ID, name or SortBy differ.
      return other.ProcessConditionCode == ProcessConditionCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // For ProcessConditionCode 5, since an int hashes to itself, the result is 17*37 + 5 =
        // 634.
        hash = hash * 37 + ProcessConditionCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ProcessConditionDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.ProcessConditionCode, ProcessConditionCode), "ProcessConditionCode")
        & CheckChanges(Equals(dto.ProcessConditionID, ProcessConditionID), "ProcessConditionID")
        & CheckChanges(StringEquals(dto.ProcessConditionName, ProcessConditionName), "ProcessConditionName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
