/*
 * Carries one record of the regional res_HumanTests table: station, auditorium, subject, variant,
 * test type, exam date, file name and three condition strings. Equals and GetHashCode read DtoID
 * alone. CompareTo compares the content fields one by one, records each mismatch by label, and
 * returns 1 if any differ. Visit and Collect pass the instance to a visitor or collector under its
 * concrete type, so callers can handle many DTO kinds through one interface.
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
  /// Работы участников. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Работы участников")]
  [BulkTable(tableName: "res_HumanTests", schemaName: "HumanTests", RootTagName = "ArrayOfHumanTestsDto", IsResTable = true)]
  public class HumanTestsDto : RegionDtoBase, IEquatable<HumanTestsDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string AuditoriumCode { get; set; }

    public int DepartmentCode { get; set; }

    /// <summary>
    /// ExamDate is compared with object.Equals, which for DateTime compares ticks only. Two dates
    /// that differ only in Kind therefore count as unchanged.
    /// </summary>
    public DateTime ExamDate { get; set; }

    public string FileName { get; set; }

    public string LicenseCondition { get; set; }

    /// <summary>
    /// ParticipantUID and UID are left out of CompareTo. Only Region, the codes, ExamDate,
    /// FileName, the three condition strings and IsDeleted decide the result.
    /// </summary>
    public string ParticipantUID { get; set; }

    public string ProcessCondition { get; set; }

    public string ReplicationCondition { get; set; }

    public int StationCode { get; set; }

    public int SubjectCode { get; set; }

    public int TestTypeCode { get; set; }

    public string UID { get; set; }

    public int VariantCode { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // GetType is matched exactly, so a subclass instance with the same DtoID is still unequal.
      if (obj.GetType() != typeof(HumanTestsDto))
        return false;
      return Equals((HumanTestsDto)obj);
    }

    public Boolean Equals(HumanTestsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Only DtoID feeds the hash, so it matches Equals. Example: a DtoID hash of 10 gives 629 +
        // 10 = 639. An instance whose DtoID changes after it is put in a hashed collection can no
        // longer be found there.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as HumanTestsDto;
      // A missing or wrongly typed argument returns -1 without touching the recorded changes.
      if (dto == null)
        return -1;

      // Clearing first means the change list afterwards describes only this comparison.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AuditoriumCode, AuditoriumCode), "Код аудитории")
        & CheckChanges(Equals(dto.DepartmentCode, DepartmentCode), "DepartmentCode")
        & CheckChanges(Equals(dto.ExamDate, ExamDate), "Дата экзамена")
        & CheckChanges(StringEquals(dto.FileName, FileName), "FileName")
        & CheckChanges(StringEquals(dto.LicenseCondition, LicenseCondition), "LicenseCondition")
        & CheckChanges(StringEquals(dto.ProcessCondition, ProcessCondition), "ProcessCondition")
        & CheckChanges(StringEquals(dto.ReplicationCondition, ReplicationCondition), "ReplicationCondition")
        & CheckChanges(Equals(dto.StationCode, StationCode), "Код ППЭ")
        & CheckChanges(Equals(dto.SubjectCode, SubjectCode), "Предмет")
        & CheckChanges(Equals(dto.TestTypeCode, TestTypeCode), "Тип тестирования")
        & CheckChanges(Equals(dto.VariantCode, VariantCode), "VariantCode")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Double dispatch: the call lands on the visitor overload for HumanTestsDto and returns its
      // T result unchanged.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
