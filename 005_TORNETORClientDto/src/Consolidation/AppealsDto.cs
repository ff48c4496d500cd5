/*
 * Holds one appeal row, identified only by the inherited DtoID. It maps to the ac_Appeals result
 * table. The creation and update times are plain strings here, so CompareTo compares them as text
 * with StringEquals rather than as times. CompareTo covers region, comment, condition, type,
 * times, committee decision, workstation and IsDeleted, but not HumanTestUID or UID. Visit and
 * Collect send the record to the matching visitor and collector overloads.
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
  /// Апелляции. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Апелляции")]
  [BulkTable(tableName: "ac_Appeals", schemaName: "Appeals", RootTagName = "ArrayOfAppealsDto", IsResTable = true)]
  public class AppealsDto : RegionDtoBase, IEquatable<AppealsDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string AppealComment { get; set; }

    public string AppealCondition { get; set; }

    public int AppealType { get; set; }

    /// <summary>
    /// A string, not a DateTime. Two texts for the same moment in different formats count as a
    /// change in CompareTo.
    /// </summary>
    public string CreateTime { get; set; }

    public string DeclinedByCommittee { get; set; }

    /// <summary>
    /// Not compared by CompareTo and not part of identity.
    /// </summary>
    public string HumanTestUID { get; set; }

    public string UID { get; set; }

    public string UpdateTime { get; set; }

    public string WorkStation { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Requires the exact type, so subclasses are never equal.
      if (obj.GetType() != typeof(AppealsDto))
        return false;
      return Equals((AppealsDto)obj);
    }

    public Boolean Equals(AppealsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Equality and hashing rest on DtoID only, not on UID or HumanTestUID.
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // 629 + DtoID.GetHashCode(), wrapping on overflow.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 0 when all nine checks pass, 1 when any fails.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AppealsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AppealComment, AppealComment), "AppealComment")
        & CheckChanges(StringEquals(dto.AppealCondition, AppealCondition), "AppealCondition")
        & CheckChanges(Equals(dto.AppealType, AppealType), "AppealType")
        & CheckChanges(StringEquals(dto.CreateTime, CreateTime), "CreateTime")
        & CheckChanges(StringEquals(dto.DeclinedByCommittee, DeclinedByCommittee), "DeclinedByCommittee")
        & CheckChanges(StringEquals(dto.UpdateTime, UpdateTime), "UpdateTime")
        & CheckChanges(StringEquals(dto.WorkStation, WorkStation), "WorkStation")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Selects the visitor's AppealsDto overload through the static type of this.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    /// <summary>
    /// Collector form of the same dispatch, returning nothing.
    /// </summary>
    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
