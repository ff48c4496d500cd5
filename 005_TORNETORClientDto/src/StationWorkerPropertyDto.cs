/*
 * Stores one typed extra property of a station worker: an optional date and a string value.
 * Records are keyed by worker and property type, so two records for the same worker and type count
 * as the same record. CompareTo additionally checks region, date, value and the deleted flag, so
 * an updated value shows up as a change rather than as a different record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Доп. св-ва работников. Identity: StationWorker, PropertyType.
  /// </summary>
  [Serializable]
  [Description("Доп. св-ва работников")]
  [BulkTable(tableName: "rbd_StationWorkerProperties", schemaName: "StationWorkerProperties", RootTagName = "ArrayOfStationWorkerPropertyDto")]
  public class StationWorkerPropertyDto : DtoCreateDateBase, IEquatable<StationWorkerPropertyDto>, IUidableDto, IDtoProcessorAccepter
  {
    /// <summary>
    /// Null when the property has no date; CompareTo treats two nulls as equal.
    /// </summary>
    public DateTime? PropertyDate { get; set; }

    public WorkerPropopertyType PropertyType { get; set; }

    public string PropertyValue { get; set; }

    public Guid StationWorker { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(StationWorkerPropertyDto))
        return false;
      return Equals((StationWorkerPropertyDto)obj);
    }

    public Boolean Equals(StationWorkerPropertyDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Value and date are left out of identity; changes to them surface only through CompareTo.
      return other.StationWorker.Equals(StationWorker)
        && other.PropertyType.Equals(PropertyType);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Combines worker and property type in the same order as Equals, with wraparound allowed
        // by unchecked.
        hash = hash * 37 + StationWorker.GetHashCode();
        hash = hash * 37 + PropertyType.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any of region, date, type, value, worker or
    /// deleted flag differs, and 0 otherwise.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationWorkerPropertyDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.PropertyDate, PropertyDate), "Дата")
        & CheckChanges(Equals(dto.PropertyType, PropertyType), "Свойство")
        & CheckChanges(StringEquals(dto.PropertyValue, PropertyValue), "Значение свойства")
        & CheckChanges(Equals(dto.StationWorker, StationWorker), "Работник ППЭ")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Double dispatch to the visitor overload for this class.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }
  }
}
