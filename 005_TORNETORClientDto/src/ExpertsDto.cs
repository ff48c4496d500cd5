/*
 * Holds one expert's personal, document, education and workplace data, keyed by DtoID alone.
 * Reference fields come as id or code values plus XmlIgnore links to their records. Each *Name
 * property shows an explicit value if one is set, otherwise the linked record's name, otherwise
 * null. Bool and enum fields have integer twins that match query columns. CompareTo compares the
 * stored fields and flags any difference, and the explicit IFioDocumentBirthDate.BirthDay turns
 * the text birth year into a date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Эксперты. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Эксперты")]
  [BulkTable(tableName: "rbd_Experts", schemaName: "Experts", RootTagName = "ArrayOfExpertsDto")]
  public class ExpertsDto : DtoCreateDateBase, IEquatable<ExpertsDto>, IFioDocumentBirthDate, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter, IDtoWithDocument, IPeopleDto
  {
    public string BirthYear { get; set; }

    /// <summary> Год рождения числом (0, если не задан) </summary>
    [XmlIgnore]
    public Int32 BirthYearInt
    {
      // TryParse gives 1980 for "1980", and 0 for null, empty or "198x". BirthDay then relies on
      // that 0.
      get { Int32 year; return Int32.TryParse(BirthYear, out year) ? year : 0; }
    }

    public string DocumentNumber { get; set; }

    public string DocumentSeries { get; set; }

    public int DocumentTypeCode { get; set; }

    [XmlIgnore]
    public string DocumentTypeName { get; set; }

    public int? EducationKind { get; set; }

    public int? EducationKindCode { get; set; }

    [XmlIgnore]
    public EducationKindsDto EducationKindDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String EducationKindName
    {
      // Checks in order: the explicit value, then the linked kind's EduKindName, then null.
      // Setting null returns to the computed value.
      get { return _educationKindName ?? (EducationKindDto != null ? EducationKindDto.EduKindName : null); }
      set { _educationKindName = value; }
    }
    [NonSerialized]
    private String _educationKindName;

    public int? EducationType { get; set; }

    public int? EducationTypeCode { get; set; }

    [XmlIgnore]
    public EducationTypesDto EducationTypeDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String EducationTypeName
    {
      // Same fallback through EducationTypeDto. The field is NonSerialized, so a
      // binary-deserialized copy recomputes it.
      get { return _educationTypeName ?? (EducationTypeDto != null ? EducationTypeDto.EduTypeName : null); }
      set { _educationTypeName = value; }
    }
    [NonSerialized]
    private String _educationTypeName;

    public int? ExpertCategory { get; set; }

    public int? ExpertCategoryCode { get; set; }

    public int ExpertCode { get; set; }

    /// <summary> Фамилия, имя и отчество через пробел </summary>
    [XmlIgnore]
    public String FIO
    {
      // Null or empty parts are dropped before joining, so no double spaces appear: Surname "S",
      // Name "N" and SecondName null give "S N", and all parts empty give "".
      get { return String.Join(" ", new[] { Surname, Name, SecondName }.Where(x => !String.IsNullOrEmpty(x)).ToArray()); }
    }

    public Guid? Government { get; set; }

    [XmlIgnore]
    public GovernmentsDto GovernmentDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String GovernmentName
    {
      // Same fallback through GovernmentDto's GovernmentName.
      get { return _governmentName ?? (GovernmentDto != null ? GovernmentDto.GovernmentName : null); }
      set { _governmentName = value; }
    }
    [NonSerialized]
    private String _governmentName;

    public string GovernmentUID { get; set; }

    public bool InConflictCommission { get; set; }

    /// <summary> InConflictCommission as RbdExperts' DTO query selects it (CAST(e.InConflictCommission AS INTEGER) as InConflictCommissionProperty) </summary>
    [XmlIgnore]
    public int InConflictCommissionProperty { get { return InConflictCommission ? 1 : 0; } set { InConflictCommission = value != 0; } }

    public string Name { get; set; }

    public string NotSchoolJob { get; set; }

    public string Position { get; set; }

    /// <summary> Position as RbdExperts' DTO query selects it (e.Positions as PositionProperty) </summary>
    [XmlIgnore]
    public string PositionProperty { get { return Position; } set { Position = value; } }

    public int? PrecedingYear { get; set; }

    [XmlIgnore]
    public string PrecedingYearName { get; set; }

    public string Qualification { get; set; }

    public Guid? School { get; set; }

    [XmlIgnore]
    public SchoolsDto SchoolDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String SchoolName
    {
      // Same fallback through SchoolDto's SchoolName.
      get { return _schoolName ?? (SchoolDto != null ? SchoolDto.SchoolName : null); }
      set { _schoolName = value; }
    }
    [NonSerialized]
    private String _schoolName;

    public string SchoolUID { get; set; }

    public string SecondName { get; set; }

    public int Seniority { get; set; }

    public Gender? Sex { get; set; }

    /// <summary> Sex as RbdExperts' DTO query selects it (CAST(e.Sex AS INTEGER) as SexProperty) </summary>
    [XmlIgnore]
    public int? SexProperty { get { return (int?)Sex; } set { Sex = (Gender?)value; } }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String SexName
    {
      // Null when Sex has no value, otherwise the enum value's description.
      get { return _sexName ?? (Sex.HasValue ? Sex.Value.GetDescription() : null); }
      set { _sexName = value; }
    }
    [NonSerialized]
    private String _sexName;

    public string Surname { get; set; }

    public bool ThirdVerifyAcc { get; set; }

    /// <summary> ThirdVerifyAcc as RbdExperts' DTO query selects it (CAST(e.ThirdVerifyAcc AS INTEGER) as ThirdVerifyAccProperty) </summary>
    [XmlIgnore]
    public int ThirdVerifyAccProperty { get { return ThirdVerifyAcc ? 1 : 0; } set { ThirdVerifyAcc = value != 0; } }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // This is an exact type test, so a derived-class instance never counts as equal.
      if (obj.GetType() != typeof(ExpertsDto))
        return false;
      return Equals((ExpertsDto)obj);
    }

    public Boolean Equals(ExpertsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Identity is DtoID only, so two records with the same names, document and birth year but
      // different ids are different experts.
      return other.DtoID.Equals(DtoID);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + DtoID.GetHashCode();
        // Uses the same single key as Equals: 17 * 37 = 629 plus the id's hash, wrapping under
        // unchecked.
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any check is false, and 0 otherwise. UID,
    /// GovernmentUID, SchoolUID, the linked records and the display names are not compared.
    /// PositionProperty is covered through Position.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ExpertsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.BirthYear, BirthYear), "Год рождения")
        & CheckChanges(StringEquals(dto.DocumentNumber, DocumentNumber), "Номер документа")
        & CheckChanges(StringEquals(dto.DocumentSeries, DocumentSeries), "Серия документа")
        & CheckChanges(Equals(dto.DocumentTypeCode, DocumentTypeCode), "Тип документа")
        & CheckChanges(Equals(dto.EducationKind, EducationKind), "EducationKind")
        & CheckChanges(Equals(dto.EducationKindCode, EducationKindCode), "EducationKindCode")
        & CheckChanges(Equals(dto.EducationType, EducationType), "EducationType")
        & CheckChanges(Equals(dto.EducationTypeCode, EducationTypeCode), "EducationTypeCode")
        & CheckChanges(Equals(dto.ExpertCategory, ExpertCategory), "ExpertCategory")
        & CheckChanges(Equals(dto.ExpertCategoryCode, ExpertCategoryCode), "ExpertCategoryCode")
        & CheckChanges(Equals(dto.ExpertCode, ExpertCode), "Код эксперта")
        & CheckChanges(Equals(dto.Government, Government), "МСУ")
        & CheckChanges(Equals(dto.InConflictCommission, InConflictCommission), "InConflictCommission")
        & CheckChanges(StringEquals(dto.Name, Name), "Имя")
        & CheckChanges(StringEquals(dto.NotSchoolJob, NotSchoolJob), "NotSchoolJob")
        & CheckChanges(StringEquals(dto.Position, Position), "Position")
        & CheckChanges(Equals(dto.PrecedingYear, PrecedingYear), "PrecedingYear")
        & CheckChanges(StringEquals(dto.Qualification, Qualification), "Qualification")
        & CheckChanges(Equals(dto.School, School), "ОО")
        & CheckChanges(StringEquals(dto.SecondName, SecondName), "Отчество")
        & CheckChanges(Equals(dto.Seniority, Seniority), "Стаж")
        & CheckChanges(Equals(dto.Sex, Sex), "Пол")
        & CheckChanges(StringEquals(dto.Surname, Surname), "Фамилия")
        & CheckChanges(Equals(dto.ThirdVerifyAcc, ThirdVerifyAcc), "ThirdVerifyAcc")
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

    /// <summary> Known to the year only: 1 January of the birth year </summary>
    DateTime IFioDocumentBirthDate.BirthDay
    {
      // The range test keeps the DateTime constructor, which accepts only years 1 to 9999, from
      // throwing. "1975" gives 1 January 1975, and an unparsed year of 0 gives DateTime.MinValue.
      // As an explicit implementation, BirthDay is reachable only through the interface.
      get { return BirthYearInt > 0 && BirthYearInt < 10000 ? new DateTime(BirthYearInt, 1, 1) : DateTime.MinValue; }
    }

    /// <summary> ФИО </summary>
    public override String ToString()
    {
      // Returns "" when all three name parts are empty.
      return FIO;
    }
  }
}
