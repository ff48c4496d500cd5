/*
 * Links a station worker to a possible position code, with CSV, bulk-table and XML mappings. The
 * attached worker and position DTOs are used only for display names. Identity is StationWorker,
 * Region and WorkerPositionCode, and UID is composed from WorkerUID and the position code. Visit
 * and Collect hand the object to the matching visitor or collector overload.
 */
using System;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;
using LINQtoCSV;
using RBD;
using System.Xml.Serialization;

namespace TORNETOR.Client.Dto
{
  [Serializable]
  [System.ComponentModel.Description("Возможная должность работника ППЭ")]
  [BulkTable(
    tableName: "rbd_StationWorkersPositions",
    schemaName: "StationWorkersPositions",
    RootTagName = "ArrayOfStationWorkersPositionsDto")]
  public class StationWorkersPositionsDto 
    : DtoCreateDateBase, 
      IEquatable<StationWorkersPositionsDto>, 
      IDtoWithWorkerPosition, 
      IDtoWithStationWorker,
      IUidableDto,
      IDtoCollectorAccepter
  {
    [System.ComponentModel.Description("Работник ППЭ")]
    [XmlIgnore]
    public String StationWorkerName 
    { 
      // When the worker DTO is attached, the worker's FIO is shown; otherwise "---" is given as
      // the fallback.
      get { return StationWorkerDto.Return(x => x.FIO, "---"); } 
    }

    [System.ComponentModel.Description("Должность")]
    [XmlIgnore]
    public String SWorkerPositionName
    {
      get { return WorkerPositionDto.Return(c => c.SWorkerPositionName, "---"); }
    }
    
    [BulkColumn("SWorkerPositionID")]
    [CsvColumn(Name = "Должность", FieldIndex = 2)]
    [XmlElement("WorkerPositionCode")]
    public Int32 WorkerPositionCode { get; set; }

    [BulkColumn("StationWorkerID")]
    [CsvColumn(Name = "Guid работника ППЭ", FieldIndex = 1)]
    public Guid StationWorker { get; set; }

    [BulkColumn("Region")]
    [XmlElement]
    public override Int32 Region { get; set; }

    [XmlIgnore]
    public StationWorkersDto StationWorkerDto { get; set; }

    [XmlIgnore]
    public SWorkerPositionsDto WorkerPositionDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      
      if (ReferenceEquals(this, obj))
        return true;
      
      if (obj.GetType() != typeof(StationWorkersPositionsDto))
        return false;
      
      return Equals((StationWorkersPositionsDto) obj);
    }

    public Boolean Equals(StationWorkersPositionsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      
      if (ReferenceEquals(this, other))
        return true;

      // Only worker, region and position code decide equality; the attached DTOs and UID do not.
      return
        other.StationWorker.Equals(StationWorker)
        && other.Region == Region
        && other.WorkerPositionCode == WorkerPositionCode;
    }

    public override Int32 GetHashCode()
    {
      Int32 hash = 17;

      hash = hash*37 + WorkerPositionCode.GetHashCode();
      // The Guid's string form is hashed rather than the Guid itself; equal Guids give equal
      // strings, so the hash stays consistent with Equals.
      hash = hash*37 + StationWorker.ToString().GetHashCode();
      hash = hash*37 + Region.GetHashCode();

      return hash;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    [XmlIgnore]
    public String UID
    {
      // UID is composed on each read, e.g. WorkerUID "A1" and code 3 give "(A1, 3)", and a null
      // WorkerUID gives "(, 3)". The setter discards values.
      get { return String.Format("({0}, {1})", WorkerUID, WorkerPositionCode); }
      set { }
    }

    [XmlIgnore]
    public string WorkerUID { get; set; }

    public void Collect(IDtoDataCollector collector)
    {
      // The collector overload for this concrete type is chosen through this call.
      collector.Collect(this);
    }
  }
}
