/*
 * Holds one auditorium of an exam station, keyed by Station plus AuditoriumCode, and maps it to
 * several forms: XML, CSV columns through LINQtoCSV CsvColumn attributes, and integer-typed
 * properties that match the columns a query selects. Several enum and bool fields have int twins
 * that read and write the same backing value, so either side can be set. Display names fall back
 * from an explicit value to a computed one. Equals and GetHashCode use the key, CompareTo compares
 * the content fields, and Visit and Collect hand the record to a visitor or a collector.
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
  /// Аудитории. Identity: Station, AuditoriumCode.
  /// </summary>
  [Serializable]
  [Description("Аудитории")]
  [BulkTable(tableName: "rbd_Auditoriums", schemaName: "Auditoriums", RootTagName = "ArrayOfAuditoriumsDto")]
  public class AuditoriumsDto : DtoCreateDateBase, IEquatable<AuditoriumsDto>, IDtoWithStation, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// Overridden only to attach the CSV column; reads and writes go straight to the base.
    /// FieldIndex sets the column order: 1 is the id, 2 the deletion flag, 3 the name, 4 the code,
    /// and so on up to 13.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    [CsvColumn(Name = "Дата-время создания", FieldIndex = 10)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 11)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [CsvColumn(Name = "Код аудитории", FieldIndex = 4)]
    public string AuditoriumCode { get; set; }

    /// <summary> Код аудитории числом (0, если код не число) </summary>
    [XmlIgnore]
    public Int32 AuditoriumCodeInt
    {
      // TryParse gives 0 for null, empty or non-numeric codes, e.g. "101" gives 101 and "101a"
      // gives 0. A code of "0" also gives 0, so the result alone cannot tell these cases apart.
      get { Int32 code; return Int32.TryParse(AuditoriumCode, out code) ? code : 0; }
    }

    [CsvColumn(Name = "Наименование аудитории", FieldIndex = 3)]
    public string AuditoriumName { get; set; }

    [XmlIgnore]
    public AuditoriumSurrogateKey AuditoriumSurrogateKey
    {
      // Builds a new key object on each read from the same two fields that Equals compares, so its
      // identity matches Equals.
      get { return new AuditoriumSurrogateKey(Station, AuditoriumCode); }
    }

    [Description("Количество мест в ряду")]
    [CsvColumn(Name = "Количество мест в ряду", FieldIndex = 6)]
    public int ColsCount { get; set; }

    public DeleteType DeleteType { get; set; }

    /// <summary> DeleteType as AuditoriumsDtoQuery selects it (CAST(a.DeleteType AS INTEGER) as DeleteTypeProperty) </summary>
    [XmlIgnore]
    public int DeleteTypeProperty { get { return (int)DeleteType; } set { DeleteType = (DeleteType)value; } }

    [XmlIgnore]
    public ExamForm ExamForm
    {
      // A null ExamFormInt reads as the ExamForm with value 0. Setting ExamForm always stores a
      // non-null int.
      get { return (ExamForm)ExamFormInt.GetValueOrDefault(); }
      set { ExamFormInt = (Int32)value; }
    }

    /// <summary>
    /// CompareTo compares this raw nullable value, so null and 0 count as different there even
    /// though ExamForm reads both as 0.
    /// </summary>
    [CsvColumn(Name = "Форма экзамена", FieldIndex = 13)]
    public int? ExamFormInt { get; set; }

    [XmlIgnore]
    public string GovernmentName { get; set; }

    public bool IsLab { get; set; }

    /// <summary> IsLab as AuditoriumsDtoQuery selects it (CAST(0 AS INTEGER) as IsLabInt) </summary>
    [XmlIgnore]
    public int IsLabInt { get { return IsLab ? 1 : 0; } set { IsLab = value != 0; } }

    public LimitPotencial LimitPotencial { get; set; }

    [CsvColumn(Name = "LimitPotencialProperty", FieldIndex = 9)]
    [XmlIgnore]
    public Int32 LimitPotencialProperty
    {
      get { return (Int32)LimitPotencial; }
      set { LimitPotencial = (LimitPotencial)value; }
    }

    public AuditoriumDirection OrganizerOrder { get; set; }

    [CsvColumn(Name = "OrganizerOrderProperty", FieldIndex = 8)]
    [XmlIgnore]
    public Int32 OrganizerOrderProperty
    {
      get { return (Int32)OrganizerOrder; }
      set { OrganizerOrder = (AuditoriumDirection)value; }
    }

    public int PlacesCountFact { get; set; }

    [Description("Количество рядов")]
    [CsvColumn(Name = "Количество рядов", FieldIndex = 5)]
    public int RowsCount { get; set; }

    [CsvColumn(Name = "ППЭ", FieldIndex = 7)]
    public Guid Station { get; set; }

    public string StationCode { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String StationName
    {
      // Checks in order: the explicit value, then the linked station's name, then the Station guid
      // as text. Setting null returns to the computed value. The field is NonSerialized, so a
      // binary-deserialized copy also recomputes it.
      get { return _stationName ?? (StationDto != null ? StationDto.StationName : Station.ToString()); }
      set { _stationName = value; }
    }
    [NonSerialized]
    private String _stationName;

    public string StationUID { get; set; }

    public string UID { get; set; }

    [Description("Видеонаблюдение")]
    [CsvColumn(Name = "Видеонаблюдение", FieldIndex = 12)]
    public bool VideoControl { get; set; }

    /// <summary> VideoControl as AuditoriumsDtoQuery selects it (CAST(a.VideoControl AS INTEGER) as VideoControlProperty) </summary>
    [XmlIgnore]
    public int VideoControlProperty { get { return VideoControl ? 1 : 0; } set { VideoControl = value != 0; } }

    public int VerbalPlacesCountFact { get; set; }

    [Description("Форма экзамена")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamFormNamе
    {
      // Recomputed from ExamForm's description on each read unless set. CompareTo compares this
      // text, so an explicit override that differs from the other record's text counts as a change
      // even when the forms match.
      get { return _examFormName ?? (ExamForm.GetDescription()); }
      set { _examFormName = value; }
    }
    [NonSerialized]
    private String _examFormName;

    [Description("Порядок рассадки")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String OrganizerOrderName
    {
      // Same fallback as ExamFormNamе, using OrganizerOrder's description; this name is not
      // compared.
      get { return _organizerOrderName ?? (OrganizerOrder.GetDescription()); }
      set { _organizerOrderName = value; }
    }
    [NonSerialized]
    private String _organizerOrderName;

    [Description("ОВЗ")]
    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String LimitPotencialName
    {
      // Same fallback, using LimitPotencial's description.
      get { return _limitPotencialName ?? (LimitPotencial.GetDescription()); }
      set { _limitPotencialName = value; }
    }
    [NonSerialized]
    private String _limitPotencialName;

    [CsvColumn(Name = "IsDeletedCsv", FieldIndex = 2)]
    /// <summary> Признак удаления в файле ППЭ: 0 — действующая запись, иначе удалённая (DeleteType.Auditorium) </summary>
    [XmlIgnore]
    public Int32 IsDeletedCsv
    {
      // Any DeleteType other than None reads as 1. Writing any nonzero value stores
      // DeleteType.Auditorium, so a record with some other delete type that is written out and
      // read back returns as Auditorium.
      get { return DeleteType == DeleteType.None ? 0 : 1; }
      set { DeleteType = value == 0 ? DeleteType.None : DeleteType.Auditorium; }
    }

    [XmlIgnore]
    public StationsDto StationDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(AuditoriumsDto))
        return false;
      return Equals((AuditoriumsDto)obj);
    }

    public Boolean Equals(AuditoriumsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // String.Equals is ordinal and case-sensitive and treats two null codes as equal, so codes
      // "A1" and "a1" at the same station are different auditoriums.
      return other.Station.Equals(Station)
        && String.Equals(other.AuditoriumCode, AuditoriumCode);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Station.GetHashCode();
        // A null code adds 0 instead of throwing, which keeps the hash consistent with Equals
        // treating two nulls as equal.
        hash = hash * 37 + (AuditoriumCode == null ? 0 : AuditoriumCode.GetHashCode());
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any listed check is false, and 0 otherwise.
    /// GovernmentName, StationName, StationUID, UID, IsLab's int twin and the other display names
    /// are not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as AuditoriumsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.AuditoriumCode, AuditoriumCode), "Код аудитории")
        & CheckChanges(StringEquals(dto.AuditoriumName, AuditoriumName), "Наименование аудитории")
        & CheckChanges(Equals(dto.ColsCount, ColsCount), "Количество мест в ряду")
        & CheckChanges(Equals(dto.DeleteType, DeleteType), "Признак удаления")
        & CheckChanges(Equals(dto.ExamFormInt, ExamFormInt), "Форма экзамена")
        & CheckChanges(Equals(dto.IsLab, IsLab), "IsLab")
        & CheckChanges(Equals(dto.LimitPotencial, LimitPotencial), "ОВЗ")
        & CheckChanges(Equals(dto.OrganizerOrder, OrganizerOrder), "OrganizerOrder")
        & CheckChanges(Equals(dto.PlacesCountFact, PlacesCountFact), "PlacesCountFact")
        & CheckChanges(Equals(dto.RowsCount, RowsCount), "Количество рядов")
        & CheckChanges(Equals(dto.Station, Station), "ППЭ")
        & CheckChanges(StringEquals(dto.StationCode, StationCode), "Код ППЭ")
        & CheckChanges(Equals(dto.VideoControl, VideoControl), "Видеонаблюдение")
        & CheckChanges(Equals(dto.VerbalPlacesCountFact, VerbalPlacesCountFact), "VerbalPlacesCountFact")
        & CheckChanges(StringEquals(dto.ExamFormNamе, ExamFormNamе), "ExamFormNamе")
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

    /// <summary> Число мест по рядам и столбцам (когда фактическое число мест не задано) </summary>
    public Int32 CalcPlacesCount()
    {
      // A plain product: 5 rows with 6 seats per row give 30, and a zero in either gives 0.
      return RowsCount * ColsCount;
    }

    /// <summary> Код и наименование аудитории </summary>
    public override String ToString()
    {
      // With a null or empty name only the code is returned, e.g. "101". Otherwise the result
      // takes the form "101 - Hall".
      return String.IsNullOrEmpty(AuditoriumName) ? AuditoriumCode : String.Format("{0} - {1}", AuditoriumCode, AuditoriumName);
    }
  }
}
