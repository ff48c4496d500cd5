/*
 * An exam record identified by ExamGlobalID, with CSV columns for date, type, scheme version,
 * subject, test type and wave. The date is held as a string, not a DateTime. Subject and wave
 * lookups are attached through non-serialized properties and used only by ToString. Equality and
 * hashing use only ExamGlobalID, while CompareTo checks the seven stored fields plus IsDeleted and
 * returns -1, 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LINQtoCSV;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Экзамены. Identity: ExamGlobalID.
  /// </summary>
  [Serializable]
  [Description("Экзамены")]
  public class ExamsDto : DtoBase, IEquatable<ExamsDto>, IDtoWithSubject, IDtoWithWave, IDtoWithSchemeVersion
  {
    [CsvColumn(Name = "Дата экзамена", FieldIndex = 1)]
    public string ExamDate { get; set; }

    [CsvColumn(Name = "ExamGlobalID", FieldIndex = 2)]
    public int ExamGlobalID { get; set; }

    [CsvColumn(Name = "ExamType", FieldIndex = 3)]
    public int ExamType { get; set; }

    /// <summary>
    /// The decimal comparison in CompareTo uses decimal value equality, so 1.0 and 1.00 count as
    /// unchanged.
    /// </summary>
    [CsvColumn(Name = "SchemeVersionID", FieldIndex = 4)]
    public decimal SchemeVersionID { get; set; }

    [CsvColumn(Name = "Предмет", FieldIndex = 5)]
    public int SubjectCode { get; set; }

    /// <summary>
    /// XmlIgnore keeps both lookup objects out of XML and out of CompareTo. ToString falls back to
    /// SubjectCode when SubjectDto is null.
    /// </summary>
    [XmlIgnore]
    public SubjectsDto SubjectDto { get; set; }

    [CsvColumn(Name = "Тип тестирования", FieldIndex = 6)]
    public int TestTypeCode { get; set; }

    [CsvColumn(Name = "Этап", FieldIndex = 7)]
    public int WaveCode { get; set; }

    [XmlIgnore]
    public WavesDto WaveDto { get; set; }

    /// <summary> Дата экзамена (строка ExamDate) для разбора в дату </summary>
    [XmlIgnore]
    public String ExamDateParsed
    {
      // Returns the raw ExamDate string as is; nothing is parsed here.
      get { return ExamDate; }
    }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ExamsDto))
        return false;
      return Equals((ExamsDto)obj);
    }

    public Boolean Equals(ExamsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Records with the same ExamGlobalID are Equal even when date or subject differ; CompareTo
      // reports those differences.
      return other.ExamGlobalID == ExamGlobalID;
    }

    /// <summary>
    /// Hash is 629 plus ExamGlobalID, wrapping on overflow under unchecked.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + ExamGlobalID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ExamsDto;
      if (dto == null)
        return -1;

      // ExamDate is compared as text by StringEquals, so two spellings of the same day count as a
      // change.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(StringEquals(dto.ExamDate, ExamDate), "Дата экзамена")
        & CheckChanges(Equals(dto.ExamGlobalID, ExamGlobalID), "ExamGlobalID")
        & CheckChanges(Equals(dto.ExamType, ExamType), "ExamType")
        & CheckChanges(Equals(dto.SchemeVersionID, SchemeVersionID), "SchemeVersionID")
        & CheckChanges(Equals(dto.SubjectCode, SubjectCode), "Предмет")
        & CheckChanges(Equals(dto.TestTypeCode, TestTypeCode), "Тип тестирования")
        & CheckChanges(Equals(dto.WaveCode, WaveCode), "Этап")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary> Дата и предмет экзамена, например "2026.05.27 Математика" </summary>
    public override String ToString()
    {
      // String.Format writes a null ExamDate as empty, and Trim strips the leftover space. With no
      // date, no SubjectDto and SubjectCode 2, the result is "2".
      return String.Format("{0} {1}", ExamDate, SubjectDto != null ? SubjectDto.SubjectName : SubjectCode.ToString()).Trim();
    }
  }
}
