/*
 * Links a station worker to a station with a position and a worker type, identified by the worker
 * and station GUIDs together. A set built on Equals therefore keeps one record per worker and
 * station. CSV columns cover the record id, region and timestamps through overrides of base
 * properties, as well as the link fields. Display names come from the linked StationDto and
 * StationWorkersDto when attached. CompareTo checks the region, links, position, type and deleted
 * flag, and records each differing field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LINQtoCSV;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Работники назначенные в ППЭ. Identity: StationWorker, Station.
  /// </summary>
  [Serializable]
  [Description("Работники назначенные в ППЭ")]
  [BulkTable(tableName: "rbd_StationWorkerOnStation", schemaName: "StationWorkerOnStation", RootTagName = "ArrayOfStationWorkerOnStationDto")]
  public class StationWorkerOnStationDto : DtoCreateDateBase, IEquatable<StationWorkerOnStationDto>, IDtoWithStation, IDtoWithStationWorker, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// Overridden only to give the base id a CSV column; FieldIndex 1 puts it first.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    /// <summary>
    /// The override carries the CSV column and an explicit XmlElement mapping; the value itself is
    /// kept in the base.
    /// </summary>
    [CsvColumn(Name = "Регион", FieldIndex = 4)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Дата-время создания", FieldIndex = 13)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 14)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [CsvColumn(Name = "ППЭ", FieldIndex = 5)]
    public Guid Station { get; set; }

    [CsvColumn(Name = "StationUID", FieldIndex = 6)]
    public string StationUID { get; set; }

    [CsvColumn(Name = "Работник ППЭ", FieldIndex = 7)]
    public Guid StationWorker { get; set; }

    [CsvColumn(Name = "StationWorkerUID", FieldIndex = 8)]
    public string StationWorkerUID { get; set; }

    /// <summary>
    /// A position code and a position id are both stored and are compared separately; neither is
    /// derived from the other here.
    /// </summary>
    [CsvColumn(Name = "Должность", FieldIndex = 10)]
    public int WorkerPositionCode { get; set; }

    [CsvColumn(Name = "WorkerPositionId", FieldIndex = 11)]
    public Guid WorkerPositionId { get; set; }

    /// <summary>
    /// The integer twin below casts in both directions without a range check, so any integer read
    /// from a query becomes a WorkerType value.
    /// </summary>
    [CsvColumn(Name = "WorkerType", FieldIndex = 12)]
    public WorkerType WorkerType { get; set; }

    /// <summary> WorkerType as RbdStationWorkerOnStation's DTO query selects it (swos.WorkerType as WorkerTypeProperty) </summary>
    [XmlIgnore]
    public int WorkerTypeProperty { get { return (int)WorkerType; } set { WorkerType = (WorkerType)value; } }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String StationName
    {
      // Falls back to the station's GUID text when nothing is linked or set.
      get { return _stationName ?? (StationDto != null ? StationDto.StationName : Station.ToString()); }
      set { _stationName = value; }
    }
    [NonSerialized]
    private String _stationName;

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String StationWorkerName
    {
      // Shows "---" instead of an id when no worker is linked, unlike StationName above, which
      // shows the station GUID.
      get { return _stationWorkerName ?? (StationWorkerDto != null ? StationWorkerDto.FIO : "---"); }
      set { _stationWorkerName = value; }
    }
    [NonSerialized]
    private String _stationWorkerName;

    public string UID { get; set; }

    [XmlIgnore]
    public StationsDto StationDto { get; set; }

    [XmlIgnore]
    public StationWorkersDto StationWorkerDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(StationWorkerOnStationDto))
        return false;
      return Equals((StationWorkerOnStationDto)obj);
    }

    public Boolean Equals(StationWorkerOnStationDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Position and type are not part of the identity, so changing them keeps the records Equals
      // while CompareTo returns 1.
      return other.StationWorker.Equals(StationWorker)
        && other.Station.Equals(Station);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        // Mixes the same two GUIDs as Equals, so equal links hash alike; unchecked lets the
        // arithmetic wrap.
        var hash = 17;
        hash = hash * 37 + StationWorker.GetHashCode();
        hash = hash * 37 + Station.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any of the seven checks fails, and 0 otherwise.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationWorkerOnStationDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(Equals(dto.StationWorker, StationWorker), "Работник ППЭ")
        & CheckChanges(Equals(dto.WorkerPositionCode, WorkerPositionCode), "Должность")
        & CheckChanges(Equals(dto.WorkerPositionId, WorkerPositionId), "WorkerPositionId")
        & CheckChanges(Equals(dto.WorkerType, WorkerType), "WorkerType")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Overload resolution picks the visitor's StationWorkerOnStationDto overload from the static
      // type of this.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
