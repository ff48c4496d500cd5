/*
 * Holds one C sheet row of sht_Sheets: exam date, codes, barcode, CRC, condition, image data,
 * batch and protocol codes. Equals and GetHashCode depend only on the inherited DtoID. CompareTo
 * compares every content field plus Region and IsDeleted, records mismatches by label, and returns
 * 1 if any differ or 0 if all match. Visit and Collect dispatch the row by its concrete type.
 * SheetsDDto shares the table name and almost all fields.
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
  /// Бланки C. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Бланки C")]
  [BulkTable(tableName: "sht_Sheets", schemaName: "SheetsC", RootTagName = "ArrayOfSheetsCDto", IsResTable = true)]
  public class SheetsCDto : RegionDtoBase, IEquatable<SheetsCDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public string AuditoriumCode { get; set; }

    public string Barcode { get; set; }

    public string CRC { get; set; }

    public string Condition { get; set; }

    public int DepartmentCode { get; set; }

    public DateTime ExamDate { get; set; }

    public string FileName { get; set; }

    public int ImageNumber { get; set; }

    public string ImagePaths { get; set; }

    /// <summary>
    /// IsEmpty and ProjectBatchID are value types compared through object.Equals, so they are boxed
    /// and matched by value.
    /// </summary>
    public bool IsEmpty { get; set; }

    public Guid ProjectBatchID { get; set; }

    public string ProtocolCodes { get; set; }

    public int ResponsibleCode { get; set; }

    public int SheetCode { get; set; }

    public int StationCode { get; set; }

    public int SubjectCode { get; set; }

    public int TestTypeCode { get; set; }

    /// <summary>
    /// UID is the only property left out of CompareTo.
    /// </summary>
    public string UID { get; set; }

    public int VariantCode { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // The strict type test stops a SheetsDDto, or any derived type, from equalling a SheetsCDto
      // with the same DtoID.
      if (obj.GetType() != typeof(SheetsCDto))
        return false;
      return Equals((SheetsCDto)obj);
    }

    public Boolean Equals(SheetsCDto other)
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
        // Example: DtoID hash 50 gives 629 + 50 = 679. Keep DtoID fixed while the instance sits in
        // a hashed set or dictionary key, or it can no longer be found.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SheetsCDto;
      // Null or a non-SheetsCDto returns -1 and skips ClearChanges.
      if (dto == null)
        return -1;

      // Cleared first so mismatches from a previous comparison are not reported again.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AuditoriumCode, AuditoriumCode), "Код аудитории")
        & CheckChanges(StringEquals(dto.Barcode, Barcode), "Barcode")
        & CheckChanges(StringEquals(dto.CRC, CRC), "CRC")
        & CheckChanges(StringEquals(dto.Condition, Condition), "Condition")
        & CheckChanges(Equals(dto.DepartmentCode, DepartmentCode), "DepartmentCode")
        & CheckChanges(Equals(dto.ExamDate, ExamDate), "Дата экзамена")
        & CheckChanges(StringEquals(dto.FileName, FileName), "FileName")
        & CheckChanges(Equals(dto.ImageNumber, ImageNumber), "ImageNumber")
        & CheckChanges(StringEquals(dto.ImagePaths, ImagePaths), "ImagePaths")
        & CheckChanges(Equals(dto.IsEmpty, IsEmpty), "IsEmpty")
        & CheckChanges(Equals(dto.ProjectBatchID, ProjectBatchID), "ProjectBatchID")
        & CheckChanges(StringEquals(dto.ProtocolCodes, ProtocolCodes), "ProtocolCodes")
        & CheckChanges(Equals(dto.ResponsibleCode, ResponsibleCode), "ResponsibleCode")
        & CheckChanges(Equals(dto.SheetCode, SheetCode), "SheetCode")
        & CheckChanges(Equals(dto.StationCode, StationCode), "Код ППЭ")
        & CheckChanges(Equals(dto.SubjectCode, SubjectCode), "Предмет")
        & CheckChanges(Equals(dto.TestTypeCode, TestTypeCode), "Тип тестирования")
        & CheckChanges(Equals(dto.VariantCode, VariantCode), "VariantCode")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      // 0 only when Region, all eighteen content fields and IsDeleted matched.
      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Routes to the visitor's SheetsCDto overload, letting one visitor treat C and D sheets
      // differently.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
