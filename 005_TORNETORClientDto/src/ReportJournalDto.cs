/*
 * Holds one station journal entry, identified only by its record GUID (DtoID). It maps to a
 * bulk-load table and to CSV columns 1 to 8. The columns cover record GUID, exam id, random code,
 * worker id, worker name, registration code, station and creation time. Since identity is the
 * GUID, two entries with identical content but different GUIDs stay distinct in sets and
 * dictionaries. CompareTo reports 1 on any difference in region, the seven data fields or the
 * deletion flag.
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
  /// Журнал ППЭ. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Журнал ППЭ")]
  [BulkTable(tableName: "rbd_ReportJournal", schemaName: "ReportJournal", RootTagName = "ArrayOfReportJournalDto")]
  public class ReportJournalDto : RegionDtoBase, IEquatable<ReportJournalDto>, IUidableDto, IDtoProcessorAccepter
  {
    /// <summary>
    /// The override only attaches the CsvColumn attribute to the inherited id; get and set forward
    /// to the base property unchanged.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    /// <summary>
    /// This is written as the last CSV column (index 8), after the station.
    /// </summary>
    [CsvColumn(Name = "Дата-время создания", FieldIndex = 8)]
    public DateTime CreateDate { get; set; }

    [CsvColumn(Name = "ExamGlobalID", FieldIndex = 2)]
    public int ExamGlobalID { get; set; }

    [CsvColumn(Name = "RandomCode", FieldIndex = 3)]
    public string RandomCode { get; set; }

    [CsvColumn(Name = "RegistrationCode", FieldIndex = 6)]
    public int RegistrationCode { get; set; }

    [CsvColumn(Name = "ППЭ", FieldIndex = 7)]
    public Guid Station { get; set; }

    [CsvColumn(Name = "Worker", FieldIndex = 4)]
    public Guid Worker { get; set; }

    [CsvColumn(Name = "WorkerName", FieldIndex = 5)]
    public string WorkerName { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ReportJournalDto))
        return false;
      return Equals((ReportJournalDto)obj);
    }

    public Boolean Equals(ReportJournalDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Only the GUID counts, so a corrected copy of an entry still equals the original.
      return other.DtoID.Equals(DtoID);
    }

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
      var dto = obj as ReportJournalDto;
      if (dto == null)
        return -1;

      // CreateDate is compared with DateTime equality, which compares ticks and ignores Kind, so
      // UTC and local values with the same ticks count as unchanged.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.CreateDate, CreateDate), "Дата-время создания")
        & CheckChanges(Equals(dto.ExamGlobalID, ExamGlobalID), "ExamGlobalID")
        & CheckChanges(StringEquals(dto.RandomCode, RandomCode), "RandomCode")
        & CheckChanges(Equals(dto.RegistrationCode, RegistrationCode), "RegistrationCode")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(Equals(dto.Worker, Worker), "Worker")
        & CheckChanges(StringEquals(dto.WorkerName, WorkerName), "WorkerName")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // The visitor overload is selected for ReportJournalDto at compile time.
      return visitor.Visit(this);
    }
  }
}
