/*
 * Links a station worker, by Guid, to a subject code, and can be written to CSV, XML and a bulk
 * table. Two records are the same when both the worker and the subject code match. CompareTo
 * records which of a short list of fields differ. Linked worker and subject DTOs are excluded from
 * XML. The visitor and collector receive the object as its concrete type.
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
  /// Предметы работников ППЭ. Identity: StationWorker, SubjectCode.
  /// </summary>
  [Serializable]
  [Description("Предметы работников ППЭ")]
  [BulkTable(tableName: "rbd_StationWorkersSubjects", schemaName: "StationWorkersSubjects", RootTagName = "ArrayOfStationWorkersSubjectsDto")]
  public class StationWorkersSubjectsDto : RegionDtoBase, IEquatable<StationWorkersSubjectsDto>, IDtoWithSubject, IDtoWithStationWorker, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    /// <summary>
    /// Overrides the base Region only to give it a CSV column and an XML element; the value itself
    /// is stored by the base.
    /// </summary>
    [CsvColumn(Name = "Регион", FieldIndex = 3)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Работник ППЭ", FieldIndex = 4)]
    public Guid StationWorker { get; set; }

    [CsvColumn(Name = "Предмет", FieldIndex = 5)]
    public int SubjectCode { get; set; }

    /// <summary>
    /// A text link to the worker, kept alongside the StationWorker Guid. Neither CompareTo nor
    /// equality uses it.
    /// </summary>
    [CsvColumn(Name = "WorkerUID", FieldIndex = 6)]
    public string WorkerUID { get; set; }

    public string UID { get; set; }

    [XmlIgnore]
    public SubjectsDto SubjectDto { get; set; }

    [XmlIgnore]
    public StationWorkersDto StationWorkerDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(StationWorkersSubjectsDto))
        return false;
      return Equals((StationWorkersSubjectsDto)obj);
    }

    public Boolean Equals(StationWorkersSubjectsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // The pair of worker and subject is the key, so records with different DtoID values but the
      // same pair are equal.
      return other.StationWorker.Equals(StationWorker)
        && other.SubjectCode == SubjectCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Combines both key fields in the same order that Equals checks them, for example 17*37 +
        // hash(worker), then *37 + SubjectCode, wrapping on overflow.
        hash = hash * 37 + StationWorker.GetHashCode();
        hash = hash * 37 + SubjectCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for a foreign type, 1 if any of the four checks fails, and 0 otherwise. Because
    /// equal records already share the worker and the subject, in practice only Region and
    /// IsDeleted can differ between them. WorkerUID, UID and DtoID are not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationWorkersSubjectsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.StationWorker, StationWorker), "Работник ППЭ")
        & CheckChanges(Equals(dto.SubjectCode, SubjectCode), "Предмет")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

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
