/*
 * Holds one set (complect) row linking barcodes, exam date and codes, identified only by the
 * inherited DtoID. It maps to the res_Complects result table. CompareTo compares region, the four
 * barcodes, department, exam date, the IsTom flag, stuff, subject, test type, variant, zone and
 * IsDeleted. SheetCUID, SheetDUID and UID are left out. Visit and Collect dispatch to
 * type-specific visitor and collector overloads.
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
  /// Комплекты. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Комплекты")]
  [BulkTable(tableName: "res_Complects", schemaName: "Complects", RootTagName = "ArrayOfComplectsDto", IsResTable = true)]
  public class ComplectsDto : RegionDtoBase, IEquatable<ComplectsDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string BarcodeAB { get; set; }

    public string BarcodeC { get; set; }

    public string BarcodeD { get; set; }

    public string BarcodeR { get; set; }

    public int DepartmentCode { get; set; }

    /// <summary>
    /// CompareTo compares this with DateTime equality, which looks only at ticks. Two dates with
    /// the same ticks but different Kind count as unchanged.
    /// </summary>
    public DateTime ExamDate { get; set; }

    public bool IsTom { get; set; }

    /// <summary>
    /// Neither this, SheetDUID nor UID is compared in CompareTo.
    /// </summary>
    public string SheetCUID { get; set; }

    public string SheetDUID { get; set; }

    public int StuffCode { get; set; }

    public int SubjectCode { get; set; }

    public int TestTypeCode { get; set; }

    public string UID { get; set; }

    public int VariantCode { get; set; }

    public int ZoneCode { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // An exact type check, so a derived class never matches.
      if (obj.GetType() != typeof(ComplectsDto))
        return false;
      return Equals((ComplectsDto)obj);
    }

    public Boolean Equals(ComplectsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Only DtoID decides equality. Records with identical barcodes but different DtoIDs are
      // different.
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // 629 + DtoID.GetHashCode() under unchecked wrapping.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 0 when all fourteen checks pass, 1 when any fails.
    /// Every check still runs, so all differing fields are recorded.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ComplectsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.BarcodeAB, BarcodeAB), "BarcodeAB")
        & CheckChanges(StringEquals(dto.BarcodeC, BarcodeC), "BarcodeC")
        & CheckChanges(StringEquals(dto.BarcodeD, BarcodeD), "BarcodeD")
        & CheckChanges(StringEquals(dto.BarcodeR, BarcodeR), "BarcodeR")
        & CheckChanges(Equals(dto.DepartmentCode, DepartmentCode), "DepartmentCode")
        & CheckChanges(Equals(dto.ExamDate, ExamDate), "Дата экзамена")
        & CheckChanges(Equals(dto.IsTom, IsTom), "IsTom")
        & CheckChanges(Equals(dto.StuffCode, StuffCode), "StuffCode")
        & CheckChanges(Equals(dto.SubjectCode, SubjectCode), "Предмет")
        & CheckChanges(Equals(dto.TestTypeCode, TestTypeCode), "Тип тестирования")
        & CheckChanges(Equals(dto.VariantCode, VariantCode), "VariantCode")
        & CheckChanges(Equals(dto.ZoneCode, ZoneCode), "ZoneCode")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// The static type of this selects the visitor's ComplectsDto overload, whose result is
    /// returned.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }

    /// <summary>
    /// The collector receives this record through its ComplectsDto overload, and no value is
    /// returned.
    /// </summary>
    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
