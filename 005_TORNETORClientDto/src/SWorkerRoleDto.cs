/*
 * Describes one station worker role, read from CSV columns 1 to 6. Its identity is the integer
 * SWorkerRoleCode, not the WorkerRoleCode enum in SWorkerRole. Two rows carrying the same enum
 * value but different codes are therefore distinct, and two rows with the same code are equal
 * whatever their enum, position or name. CompareTo checks all six data fields plus the deletion
 * flag.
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
  /// Роли работников ППЭ. Identity: SWorkerRoleCode.
  /// </summary>
  [Serializable]
  [Description("Роли работников ППЭ")]
  public class SWorkerRoleDto : DtoBase, IEquatable<SWorkerRoleDto>
  {
    [CsvColumn(Name = "SWorkerPosition", FieldIndex = 1)]
    public int SWorkerPosition { get; set; }

    /// <summary>
    /// This enum is compared in CompareTo but takes no part in Equals or GetHashCode.
    /// </summary>
    [CsvColumn(Name = "SWorkerRole", FieldIndex = 2)]
    public WorkerRoleCode SWorkerRole { get; set; }

    [CsvColumn(Name = "Роль работника", FieldIndex = 3)]
    public int SWorkerRoleCode { get; set; }

    [CsvColumn(Name = "SWorkerRoleID", FieldIndex = 4)]
    public int SWorkerRoleID { get; set; }

    [CsvColumn(Name = "SWorkerRoleName", FieldIndex = 5)]
    public string SWorkerRoleName { get; set; }

    [CsvColumn(Name = "Сортировка", FieldIndex = 6)]
    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SWorkerRoleDto))
        return false;
      return Equals((SWorkerRoleDto)obj);
    }

    public Boolean Equals(SWorkerRoleDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Only the integer code decides equality; SWorkerRole, SWorkerPosition, the name and SortBy
      // are ignored.
      return other.SWorkerRoleCode == SWorkerRoleCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // For SWorkerRoleCode 12 the hash is 17*37 + 12 = 641.
        hash = hash * 37 + SWorkerRoleCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SWorkerRoleDto;
      if (dto == null)
        return -1;

      // Clearing first means the change list describes only this comparison once the checks below
      // run.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SWorkerPosition, SWorkerPosition), "SWorkerPosition")
        & CheckChanges(Equals(dto.SWorkerRole, SWorkerRole), "SWorkerRole")
        & CheckChanges(Equals(dto.SWorkerRoleCode, SWorkerRoleCode), "Роль работника")
        & CheckChanges(Equals(dto.SWorkerRoleID, SWorkerRoleID), "SWorkerRoleID")
        & CheckChanges(StringEquals(dto.SWorkerRoleName, SWorkerRoleName), "SWorkerRoleName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
