/*
 * A serializable record whose identity is DtoID alone, so two instances with the same DtoID are
 * equal and hash alike whatever their other fields hold. CompareTo is not an ordering. It checks
 * another instance of the same type field by field: it returns -1 for anything else, 1 when any
 * compared field differs and 0 otherwise. Visit and Collect pass the instance back to a visitor or
 * collector, so the overload written for this concrete type is the one that runs.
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
  /// Части работ. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Части работ")]
  [BulkTable(tableName: "res_SubTests", schemaName: "SubTests", RootTagName = "ArrayOfSubTestsDto", IsResTable = true)]
  public class SubTestsDto : RegionDtoBase, IEquatable<SubTestsDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public DateTime ExamDate { get; set; }

    public string HumanTestUID { get; set; }

    public string Mark { get; set; }

    public string Minimum { get; set; }

    public Guid? PackageFK { get; set; }

    public string ParticipantUID { get; set; }

    public string PrimaryMark { get; set; }

    public string ProcessCondition { get; set; }

    public string ReplicationCondition { get; set; }

    public int SubjectCode { get; set; }

    public string SubtestName { get; set; }

    public int SubtestType { get; set; }

    public string TasksStr { get; set; }

    public int TestTypeCode { get; set; }

    public string UID { get; set; }

    public int VariantCode { get; set; }

    /// <summary>
    /// Requires the exact runtime type, so an instance of a derived class never equals a
    /// SubTestsDto, even with the same DtoID.
    /// </summary>
    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SubTestsDto))
        return false;
      return Equals((SubTestsDto)obj);
    }

    public Boolean Equals(SubTestsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.DtoID.Equals(DtoID);
    }

    /// <summary>
    /// Unchecked arithmetic lets an overflow wrap instead of throwing. The result is 629 plus the
    /// DtoID hash, which agrees with Equals because both look only at DtoID.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      // A null obj or one of another type fails the as-cast and returns -1 before ClearChanges
      // runs.
      var dto = obj as SubTestsDto;
      if (dto == null)
        return -1;

      // HumanTestUID, ParticipantUID, UID and DtoID are not among the checks below, so instances
      // that differ only in them still return 0. The two-argument Equals is the static
      // object.Equals, so a null PackageFK on both sides counts as equal.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.ExamDate, ExamDate), "Дата экзамена")
        & CheckChanges(StringEquals(dto.Mark, Mark), "Mark")
        & CheckChanges(StringEquals(dto.Minimum, Minimum), "Minimum")
        & CheckChanges(Equals(dto.PackageFK, PackageFK), "PackageFK")
        & CheckChanges(StringEquals(dto.PrimaryMark, PrimaryMark), "PrimaryMark")
        & CheckChanges(StringEquals(dto.ProcessCondition, ProcessCondition), "ProcessCondition")
        & CheckChanges(StringEquals(dto.ReplicationCondition, ReplicationCondition), "ReplicationCondition")
        & CheckChanges(Equals(dto.SubjectCode, SubjectCode), "Предмет")
        & CheckChanges(StringEquals(dto.SubtestName, SubtestName), "SubtestName")
        & CheckChanges(Equals(dto.SubtestType, SubtestType), "SubtestType")
        & CheckChanges(StringEquals(dto.TasksStr, TasksStr), "TasksStr")
        & CheckChanges(Equals(dto.TestTypeCode, TestTypeCode), "Тип тестирования")
        & CheckChanges(Equals(dto.VariantCode, VariantCode), "VariantCode")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Double dispatch: the visitor's overload for SubTestsDto is chosen at compile time here, and
    /// the visitor's result is returned unchanged.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
