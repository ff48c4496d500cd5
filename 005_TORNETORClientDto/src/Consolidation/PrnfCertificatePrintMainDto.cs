/*
 * Holds one row of prnf_CertificatePrintMain: a printed document's series and number, licence
 * data, the holder's name fields, sex, school and area codes, print time and several string
 * fields. Equals and GetHashCode use only the inherited DtoID. CompareTo compares Region, the
 * listed content fields and IsDeleted, records each mismatch under its label and returns 1 if any
 * differ. Visit and Collect route the row to visitors and collectors by its concrete type.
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
  /// Печать свидетельств. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Печать свидетельств")]
  [BulkTable(tableName: "prnf_CertificatePrintMain", schemaName: "CertificatePrintMain", RootTagName = "ArrayOfPrnfCertificatePrintMainDto", IsResTable = true)]
  public class PrnfCertificatePrintMainDto : RegionDtoBase, IEquatable<PrnfCertificatePrintMainDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// AreaCode and SchoolCode are nullable and compared with object.Equals. Two nulls count as
    /// unchanged, while null against a number is a change.
    /// </summary>
    public int? AreaCode { get; set; }

    public int DocumentNumber { get; set; }

    public string DocumentSeries { get; set; }

    public string Graduate { get; set; }

    public string LicenseDouble { get; set; }

    public int LicenseNumber { get; set; }

    public string Name { get; set; }

    /// <summary>
    /// ParticipantUID and UID are not compared, so a row moved to another participant with the same
    /// printed data compares as 0.
    /// </summary>
    public string ParticipantUID { get; set; }

    public string PrintTime { get; set; }

    public string Punkt { get; set; }

    public string Reserve1 { get; set; }

    public string Reserve5 { get; set; }

    public int? SchoolCode { get; set; }

    public string SecondName { get; set; }

    public string Sex { get; set; }

    public string Surname { get; set; }

    public string Wave { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // The exact type test makes instances of derived classes unequal even with a matching DtoID.
      if (obj.GetType() != typeof(PrnfCertificatePrintMainDto))
        return false;
      return Equals((PrnfCertificatePrintMainDto)obj);
    }

    public Boolean Equals(PrnfCertificatePrintMainDto other)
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
        // Example: DtoID hash 3 gives 17 * 37 + 3 = 632, wrapping on overflow inside unchecked.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as PrnfCertificatePrintMainDto;
      // Returns -1 for null or another type before ClearChanges, so earlier recorded changes
      // survive.
      if (dto == null)
        return -1;

      // Reset so the recorded list reflects just the comparison that follows.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.AreaCode, AreaCode), "Код АТЕ")
        & CheckChanges(Equals(dto.DocumentNumber, DocumentNumber), "Номер документа")
        & CheckChanges(StringEquals(dto.DocumentSeries, DocumentSeries), "Серия документа")
        & CheckChanges(StringEquals(dto.Graduate, Graduate), "Graduate")
        & CheckChanges(StringEquals(dto.LicenseDouble, LicenseDouble), "LicenseDouble")
        & CheckChanges(Equals(dto.LicenseNumber, LicenseNumber), "LicenseNumber")
        & CheckChanges(StringEquals(dto.Name, Name), "Имя")
        & CheckChanges(StringEquals(dto.PrintTime, PrintTime), "PrintTime")
        & CheckChanges(StringEquals(dto.Punkt, Punkt), "Punkt")
        & CheckChanges(StringEquals(dto.Reserve1, Reserve1), "Reserve1")
        & CheckChanges(StringEquals(dto.Reserve5, Reserve5), "Reserve5")
        & CheckChanges(Equals(dto.SchoolCode, SchoolCode), "Код ОО")
        & CheckChanges(StringEquals(dto.SecondName, SecondName), "Отчество")
        & CheckChanges(StringEquals(dto.Sex, Sex), "Пол")
        & CheckChanges(StringEquals(dto.Surname, Surname), "Фамилия")
        & CheckChanges(StringEquals(dto.Wave, Wave), "Wave")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      // Returned only after all eighteen checks passed.
      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // The call binds to the visitor overload for PrnfCertificatePrintMainDto, and its result is
      // returned as is.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
