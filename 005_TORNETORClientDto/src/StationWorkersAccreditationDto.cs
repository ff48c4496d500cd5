/*
 * Holds one accreditation record of a station worker, with a document number, a validity period
 * and an optional link by GUID. Identity is the base DtoID alone, so two records with the same
 * content but different ids stay distinct. CompareTo compares the content fields and records the
 * ones that changed. Overridden base members carry CSV column attributes that fix the flat file
 * layout.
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
  /// Cведения об аккредитации общественных наблюдателей. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Cведения об аккредитации общественных наблюдателей")]
  [BulkTable(tableName: "rbd_StationWorkersAccreditation", schemaName: "StationWorkersAccreditation", RootTagName = "ArrayOfStationWorkersAccreditationDto")]
  public class StationWorkersAccreditationDto : DtoCreateDateBase, IEquatable<StationWorkersAccreditationDto>, IDtoWithStationWorker, IUidableDto, IDtoProcessorAccepter
  {
    /// <summary>
    /// The override exists to put the record GUID in CSV column 1.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    /// <summary>
    /// Region goes to CSV column 10 and is also written as an XML element.
    /// </summary>
    [CsvColumn(Name = "Регион", FieldIndex = 10)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    /// <summary>
    /// Creation and update times take CSV columns 13 and 14.
    /// </summary>
    [CsvColumn(Name = "Дата-время создания", FieldIndex = 13)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 14)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    /// <summary>
    /// Non-nullable, so an unset start reads as DateTime.MinValue, while DateTo may be null.
    /// </summary>
    [CsvColumn(Name = "DateFrom", FieldIndex = 4)]
    public DateTime DateFrom { get; set; }

    [CsvColumn(Name = "DateTo", FieldIndex = 5)]
    public DateTime? DateTo { get; set; }

    [CsvColumn(Name = "Номер документа", FieldIndex = 6)]
    public string DocumentNumber { get; set; }

    /// <summary>
    /// Optional GUID; when it is null, CompareTo's static Equals matches it only against another
    /// null. GovernmentDto holds the loaded record and is left out of XML.
    /// </summary>
    [CsvColumn(Name = "МСУ", FieldIndex = 7)]
    public Guid? Government { get; set; }

    [XmlIgnore]
    public GovernmentsDto GovernmentDto { get; set; }

    /// <summary>
    /// Stored as an int, so CompareTo compares the raw number.
    /// </summary>
    [CsvColumn(Name = "IsFamilyInt", FieldIndex = 8)]
    public int IsFamilyInt { get; set; }

    [CsvColumn(Name = "NotGovernmentAccreditation", FieldIndex = 9)]
    public string NotGovernmentAccreditation { get; set; }

    [CsvColumn(Name = "Работник ППЭ", FieldIndex = 11)]
    public Guid StationWorker { get; set; }

    public string UID { get; set; }

    [XmlIgnore]
    public StationWorkersDto StationWorkerDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Requires the exact runtime type before the typed comparison.
      if (obj.GetType() != typeof(StationWorkersAccreditationDto))
        return false;
      return Equals((StationWorkersAccreditationDto)obj);
    }

    public Boolean Equals(StationWorkersAccreditationDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Only the record id counts; the dates, document number and worker link are left to
      // CompareTo.
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Gives 629 plus the id's hash, consistent with Equals; unchecked lets it wrap.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any of the nine compared fields differs, and 0
    /// otherwise. The change list is reset first and then filled with the names of differing
    /// fields.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationWorkersAccreditationDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.DateFrom, DateFrom), "DateFrom")
        & CheckChanges(Equals(dto.DateTo, DateTo), "DateTo")
        & CheckChanges(StringEquals(dto.DocumentNumber, DocumentNumber), "Номер документа")
        & CheckChanges(Equals(dto.Government, Government), "МСУ")
        & CheckChanges(Equals(dto.IsFamilyInt, IsFamilyInt), "IsFamilyInt")
        & CheckChanges(StringEquals(dto.NotGovernmentAccreditation, NotGovernmentAccreditation), "NotGovernmentAccreditation")
        & CheckChanges(Equals(dto.StationWorker, StationWorker), "Работник ППЭ")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// Double dispatch to the visitor overload for this class.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }
  }
}
