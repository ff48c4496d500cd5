/*
 * Describes the assignment of a station worker to an exam day at a station, keyed by worker,
 * station and exam. It can also carry an auditorium, a position and roles. Display names come from
 * an explicitly set value, then from linked DTOs, then from a fallback, and none of these cached
 * names is serialized. CompareTo compares the foreign ids and codes and records every difference.
 * Two helpers build partly filled records of the worker-on-station and auditorium-assignment
 * kinds, carrying exactly the fields those classes compare for equality, so the results equal
 * stored records with the same key.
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
  /// Назначения работников на экз.. Identity: StationWorker, Station, Exam.
  /// </summary>
  [Serializable]
  [Description("Назначения работников на экз.")]
  [BulkTable(tableName: "rbd_StationWorkerOnExam", schemaName: "StationWorkerOnExam", RootTagName = "ArrayOfStationWorkerOnExamDto")]
  public class StationWorkerOnExamDto : DtoCreateDateBase, IEquatable<StationWorkerOnExamDto>, IDtoWithStation, IDtoWithAuditorium, IDtoWithStationExam, IDtoWithStationWorker, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// Delegates to the base class only to attach CSV columns 6 and 7 for the creation and update
    /// times.
    /// </summary>
    [CsvColumn(Name = "Дата-время создания", FieldIndex = 6)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 7)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [CsvColumn(Name = "Код аудитории", FieldIndex = 3)]
    public string AuditoriumCode { get; set; }

    [XmlIgnore]
    public AuditoriumsDto AuditoriumDto { get; set; }

    public Guid AuditoriumId { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String AuditoriumName
    {
      // Same precedence as the other names: an explicit value, then the linked auditorium's name,
      // then the code.
      get { return _auditoriumName ?? (AuditoriumDto != null ? AuditoriumDto.AuditoriumName : AuditoriumCode); }
      set { _auditoriumName = value; }
    }
    [NonSerialized]
    private String _auditoriumName;

    /// <summary> Суррогатный ключ аудитории; null, если работник назначен без аудитории (or once cleared) </summary>
    [XmlIgnore]
    public AuditoriumSurrogateKey AuditoriumSurrogateKey
    {
      // Once the setter has run, even with null, the stored value is returned from then on and
      // changes to AuditoriumCode are ignored. Before that, a null or empty code yields null and
      // any other code yields a fresh key built from Station and the code.
      get { return _auditoriumSurrogateKeySet ? _auditoriumSurrogateKey : (String.IsNullOrEmpty(AuditoriumCode) ? null : new AuditoriumSurrogateKey(Station, AuditoriumCode)); }
      set { _auditoriumSurrogateKey = value; _auditoriumSurrogateKeySet = true; }
    }
    [NonSerialized]
    private AuditoriumSurrogateKey _auditoriumSurrogateKey;
    /// <summary>
    /// Marks that the setter has run, which tells an assigned null apart from no assignment.
    /// </summary>
    [NonSerialized]
    private Boolean _auditoriumSurrogateKeySet;

    public string AuditoriumUID { get; set; }

    [CsvColumn(Name = "Код дня экзамена", FieldIndex = 4)]
    public int Exam { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamName
    {
      // Uses the exam's ToString only when both the linked station-exam and its exam are present;
      // otherwise it shows the day code as text.
      get { return _examName ?? (StationExamDto != null && StationExamDto.ExamDto != null ? StationExamDto.ExamDto.ToString() : Exam.ToString()); }
      set { _examName = value; }
    }
    [NonSerialized]
    private String _examName;

    /// <summary>
    /// Nullable, so a missing role stays distinct from code 0; CompareTo's static Equals matches
    /// two nulls.
    /// </summary>
    [CsvColumn(Name = "OrganizationRoleCode", FieldIndex = 8)]
    public int? OrganizationRoleCode { get; set; }

    [XmlIgnore]
    public OrganizationRolesDto OrganizationRoleDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String OrganizationRoleName
    {
      // Unlike the other names, this one falls back to null when no role DTO is linked.
      get { return _organizationRoleName ?? (OrganizationRoleDto != null ? OrganizationRoleDto.OrgRoleName : null); }
      set { _organizationRoleName = value; }
    }
    [NonSerialized]
    private String _organizationRoleName;

    [Description("Роль работника")]
    [CsvColumn(Name = "Роль работника", FieldIndex = 9)]
    public int? SWorkerRoleCode { get; set; }

    [XmlIgnore]
    public SWorkerRoleDto SWorkerRoleDto { get; set; }

    [CsvColumn(Name = "ППЭ", FieldIndex = 2)]
    public Guid Station { get; set; }

    [XmlIgnore]
    public StationsDto StationDto { get; set; }

    [XmlIgnore]
    public StationExamAuditoryDto StationExamAuditoryDto { get; set; }

    public Guid StationExamAuditoryId { get; set; }

    [XmlIgnore]
    public StationsExamsDto StationExamDto { get; set; }

    public Guid StationExamId { get; set; }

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

    [CsvColumn(Name = "Работник ППЭ", FieldIndex = 1)]
    public Guid StationWorker { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String StationWorkerName
    {
      // Shows "---" when no worker DTO is linked.
      get { return _stationWorkerName ?? (StationWorkerDto != null ? StationWorkerDto.FIO : "---"); }
      set { _stationWorkerName = value; }
    }
    [NonSerialized]
    private String _stationWorkerName;

    [XmlIgnore]
    public StationWorkerOnStationDto StationWorkerOnStationDto { get; set; }

    public Guid StationWorkerOnStationId { get; set; }

    public string StationWorkerUID { get; set; }

    public string WorkerGovernmentCode { get; set; }

    [CsvColumn(Name = "Должность", FieldIndex = 5)]
    public int WorkerPositionCode { get; set; }

    public Guid WorkerPositionId { get; set; }

    [Description("Должность")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String WorkerPositionName
    {
      // Casts the stored integer to the enum before asking for its description; the cast itself
      // accepts any integer.
      get { return _workerPositionName ?? (((WorkerPositionCode)WorkerPositionCode).GetDescription()); }
      set { _workerPositionName = value; }
    }
    [NonSerialized]
    private String _workerPositionName;

    public string WorkerSchoolCode { get; set; }

    /// <summary>
    /// Compared in CompareTo through the static Equals, so two nulls match and a null never equals
    /// a set value.
    /// </summary>
    public Guid? Auditorium { get; set; }

    public string UID { get; set; }

    [XmlIgnore]
    public StationWorkersDto StationWorkerDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(StationWorkerOnExamDto))
        return false;
      return Equals((StationWorkerOnExamDto)obj);
    }

    public Boolean Equals(StationWorkerOnExamDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // The auditorium, position and roles are outside the identity, so reassigning a worker to
      // another auditorium on the same day keeps equality.
      return other.StationWorker.Equals(StationWorker)
        && other.Station.Equals(Station)
        && other.Exam == Exam;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Hashes the same three fields as Equals in the same order; the first step gives 629 plus
        // the worker's hash, and unchecked lets later steps wrap.
        hash = hash * 37 + StationWorker.GetHashCode();
        hash = hash * 37 + Station.GetHashCode();
        hash = hash * 37 + Exam.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 if any of the listed ids, codes or flags differ, and
    /// 0 otherwise; each mismatch is recorded under its field name after the reset.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationWorkerOnExamDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AuditoriumCode, AuditoriumCode), "Код аудитории")
        & CheckChanges(Equals(dto.AuditoriumId, AuditoriumId), "AuditoriumId")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.OrganizationRoleCode, OrganizationRoleCode), "OrganizationRoleCode")
        & CheckChanges(Equals(dto.SWorkerRoleCode, SWorkerRoleCode), "Роль работника")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(Equals(dto.StationExamAuditoryId, StationExamAuditoryId), "StationExamAuditoryId")
        & CheckChanges(Equals(dto.StationExamId, StationExamId), "StationExamId")
        & CheckChanges(Equals(dto.StationWorker, StationWorker), "Работник ППЭ")
        & CheckChanges(Equals(dto.StationWorkerOnStationId, StationWorkerOnStationId), "StationWorkerOnStationId")
        & CheckChanges(StringEquals(dto.WorkerGovernmentCode, WorkerGovernmentCode), "WorkerGovernmentCode")
        & CheckChanges(Equals(dto.WorkerPositionCode, WorkerPositionCode), "Должность")
        & CheckChanges(Equals(dto.WorkerPositionId, WorkerPositionId), "WorkerPositionId")
        & CheckChanges(StringEquals(dto.WorkerSchoolCode, WorkerSchoolCode), "WorkerSchoolCode")
        & CheckChanges(Equals(dto.Auditorium, Auditorium), "Auditorium")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Places this record in the Technologies import group.
    /// </summary>
    public override ImportGroup ImportGroup
    {
      get { return ImportGroup.Technologies; }
    }

    /// <summary>
    /// Double dispatch to the visitor overload for this class.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    /// <summary>
    /// Hands this record to the collector's overload for this type.
    /// </summary>
    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }

    /// <summary>
    /// Copies Region, StationWorker and Station into a new record. The last two are that class's
    /// whole identity, so the result equals any stored record for the same worker and station,
    /// while every other field keeps its default.
    /// </summary>
    public StationWorkerOnStationDto DirtyStationWorkerOnStation()
    {
      return new StationWorkerOnStationDto { Region = Region, StationWorker = StationWorker, Station = Station };
    }

    /// <summary>
    /// Fills the four identity fields of an auditorium assignment. IsPreparation comes from the
    /// caller's predicate applied to the exam code, so the predicate must not be null, since it is
    /// always invoked. AuditoriumCode is copied as is, even when null or empty.
    /// </summary>
    public StationExamAuditoryDto GetDirtyStationExamAuditory(Func<Int32, Boolean> isExamVoice)
    {
      return new StationExamAuditoryDto { Region = Region, Station = Station, Exam = Exam, AuditoriumCode = AuditoriumCode, IsPreparation = isExamVoice(Exam) };
    }
  }
}
