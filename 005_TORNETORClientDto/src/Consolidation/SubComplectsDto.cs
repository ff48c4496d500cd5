/*
 * Holds one row of res_SubComplects, linking a D sheet (SheetDUID) to three barcodes and exam
 * codes for a date, plus an IsTom flag. Equals and GetHashCode read only the inherited DtoID.
 * CompareTo compares Region, the barcodes, codes, date, flag and IsDeleted, records every mismatch
 * under its label, and returns 1 if any differ. Visit and Collect dispatch the row by its concrete
 * type.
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
  /// Подкомплекты. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Подкомплекты")]
  [BulkTable(tableName: "res_SubComplects", schemaName: "SubComplects", RootTagName = "ArrayOfSubComplectsDto", IsResTable = true)]
  public class SubComplectsDto : RegionDtoBase, IEquatable<SubComplectsDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string Barcode_D { get; set; }

    public string Barcode_EVVETIA { get; set; }

    public string Barcode_R { get; set; }

    public int DepartmentCode { get; set; }

    public DateTime ExamDate { get; set; }

    /// <summary>
    /// IsTom is a bool compared through object.Equals. Flipping it alone makes CompareTo return 1.
    /// </summary>
    public bool IsTom { get; set; }

    /// <summary>
    /// SheetDUID and UID are not among the CompareTo checks, so relinking to another sheet alone
    /// yields 0.
    /// </summary>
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
      // Derived types fail this test even with the same DtoID.
      if (obj.GetType() != typeof(SubComplectsDto))
        return false;
      return Equals((SubComplectsDto)obj);
    }

    public Boolean Equals(SubComplectsDto other)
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
        // Example: DtoID hash 20 gives 629 + 20 = 649, computed unchecked so overflow wraps.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SubComplectsDto;
      // Null or a non-SubComplectsDto gives -1 before changes are cleared.
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.Barcode_D, Barcode_D), "Barcode_D")
        & CheckChanges(StringEquals(dto.Barcode_EVVETIA, Barcode_EVVETIA), "Barcode_EVVETIA")
        & CheckChanges(StringEquals(dto.Barcode_R, Barcode_R), "Barcode_R")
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

      // 0 only when all thirteen checks passed.
      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Binds to the visitor overload for SubComplectsDto and returns its value.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
