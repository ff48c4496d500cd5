/*
 * Carries one assignment of a station (Guid) to an exam day (int code) for CSV, XML and bulk
 * import. Identity is the pair Station and Exam: Equals and GetHashCode use only those two.
 * CompareTo checks the editable fields as well and records each one that differs through
 * CheckChanges. ExamDto and StationDto are optional loaded objects that only feed the display
 * names and ID, and none of them is written to XML.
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
  /// Назначения ППЭ на экз.. Identity: Station, Exam.
  /// </summary>
  [Serializable]
  [Description("Назначения ППЭ на экз.")]
  [BulkTable(tableName: "rbd_StationsExams", schemaName: "StationsExams", RootTagName = "ArrayOfStationsExamsDto")]
  public class StationsExamsDto : DtoCreateDateBase, IEquatable<StationsExamsDto>, IDtoWithStation, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter, IDtoWithExam
  {
    /// <summary>
    /// Forwards to the base value unchanged; the override is where the CSV column attribute sits.
    /// </summary>
    [CsvColumn(Name = "Дата-время создания", FieldIndex = 4)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 5)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [CsvColumn(Name = "Код дня экзамена", FieldIndex = 2)]
    public int Exam { get; set; }

    [XmlIgnore]
    public ExamsDto ExamDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamName
    {
      // An explicit name wins; otherwise the loaded exam's text is used, otherwise the bare code,
      // e.g. Exam 12 with no ExamDto shows "12".
      get { return _examName ?? (ExamDto != null ? ExamDto.ToString() : Exam.ToString()); }
      // Setting null drops the override, so the getter computes the name again.
      set { _examName = value; }
    }
    /// <summary>
    /// Binary serialization skips the stored override, so a copy computes its name afresh.
    /// </summary>
    [NonSerialized]
    private String _examName;

    public bool IsAutoAppoint { get; set; }

    public bool LockOnStation { get; set; }

    /// <summary> LockOnStation as RbdStationsExams' DTO queries select it (CAST(se.LockOnStation AS INTEGER) as LockOnStationProperty) </summary>
    [XmlIgnore]
    public int LockOnStationProperty { get { return LockOnStation ? 1 : 0; } set { LockOnStation = value != 0; } }

    [Description("Количество мест")]
    [CsvColumn(Name = "Количество мест", FieldIndex = 3)]
    public int? PlacesCount { get; set; }

    [CsvColumn(Name = "ППЭ", FieldIndex = 1)]
    public Guid Station { get; set; }

    /// <summary>
    /// Not written to XML, so after XML deserialization it is null and StationName and ID fall
    /// back.
    /// </summary>
    [XmlIgnore]
    public StationsDto StationDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String StationName
    {
      get { return _stationName ?? (StationDto != null ? StationDto.StationName : Station.ToString()); }
      set { _stationName = value; }
    }
    [NonSerialized]
    private String _stationName;

    public string StationUID { get; set; }

    public int? TechnologyCode { get; set; }

    /// <summary> ОО, к которой относится ППЭ (Guid.Empty, если нет) </summary>
    [XmlIgnore]
    public Guid ID
    {
      // Guid.Empty both when no station is loaded and when the loaded station has no school.
      get { return StationDto != null && StationDto.School.HasValue ? StationDto.School.Value : Guid.Empty; }
    }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact type test: an instance of a derived type never equals this one.
      if (obj.GetType() != typeof(StationsExamsDto))
        return false;
      return Equals((StationsExamsDto)obj);
    }

    public Boolean Equals(StationsExamsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Only the pair matters: two rows with the same station and exam but different places counts
      // are equal.
      return other.Station.Equals(Station)
        && other.Exam == Exam;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Uses the same fields as Equals, so equal objects share a hash. Worked: with Exam 5 and
        // station hash h the result is (17*37 + h)*37 + 5; unchecked lets the multiplication wrap
        // instead of throwing.
        hash = hash * 37 + Station.GetHashCode();
        hash = hash * 37 + Exam.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// The result is a change flag, not an order: 0 when all checked fields match, 1 when at least
    /// one differs, -1 when the argument is not comparable.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationsExamsDto;
      // Null or any other type gives -1 before ClearChanges runs, so changes recorded by an
      // earlier call stay.
      if (dto == null)
        return -1;

      // Object.Equals on boxed values treats two null PlacesCount as equal but null against 0 as a
      // change; UID, StationUID and the dates are not checked.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.IsAutoAppoint, IsAutoAppoint), "IsAutoAppoint")
        & CheckChanges(Equals(dto.LockOnStation, LockOnStation), "LockOnStation")
        & CheckChanges(Equals(dto.PlacesCount, PlacesCount), "Количество мест")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(Equals(dto.TechnologyCode, TechnologyCode), "TechnologyCode")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override ImportGroup ImportGroup
    {
      get { return ImportGroup.Technologies; }
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Passing this typed as StationsExamsDto makes the visitor's overload for this type the one
      // called.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
