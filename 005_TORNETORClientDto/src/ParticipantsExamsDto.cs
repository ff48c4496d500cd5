/*
 * Records that a participant is registered for one exam day, with the exam format and pass status,
 * identified by Participant and Exam. Base-class members are overridden only to attach CsvColumn
 * and XmlElement metadata, so the FieldIndex numbers order CSV columns across inherited and own
 * fields alike. Display getters fall back from explicitly set names to the loaded ExamDto and
 * ParticipantDto. CompareTo records which persisted fields differ from another instance.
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
  /// Экзамены участников. Identity: Participant, Exam.
  /// </summary>
  [Serializable]
  [Description("Экзамены участников")]
  [BulkTable(tableName: "rbd_ParticipantsExams", schemaName: "ParticipantsExams", RootTagName = "ArrayOfParticipantsExamsDto")]
  public class ParticipantsExamsDto : DtoCreateDateBase, IEquatable<ParticipantsExamsDto>, IDtoWithParticipant, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter, IDtoWithExam
  {
    /// <summary>
    /// FieldIndex values in this class are 1, 4 to 10, 12 and 13. Columns follow these numbers, not
    /// declaration order, and no property here takes 2, 3 or 11.
    /// </summary>
    [CsvColumn(Name = "GUID записи", FieldIndex = 1)]
    public override Guid DtoID { get { return base.DtoID; } set { base.DtoID = value; } }

    /// <summary>
    /// Region is re-declared only to carry CSV index 10 and an XmlElement attribute. Storage stays
    /// in the base property.
    /// </summary>
    [CsvColumn(Name = "Регион", FieldIndex = 10)]
    [XmlElement]
    public override int Region { get { return base.Region; } set { base.Region = value; } }

    [CsvColumn(Name = "Дата-время создания", FieldIndex = 12)]
    public override DateTime CreateDate { get { return base.CreateDate; } set { base.CreateDate = value; } }

    [CsvColumn(Name = "Дата-время изменения", FieldIndex = 13)]
    public override DateTime UpdateDate { get { return base.UpdateDate; } set { base.UpdateDate = value; } }

    [CsvColumn(Name = "Код дня экзамена", FieldIndex = 4)]
    public int Exam { get; set; }

    [XmlIgnore]
    public ExamsDto ExamDto { get; set; }

    [CsvColumn(Name = "ExamFormatCode", FieldIndex = 5)]
    public ExamFormatCode ExamFormatCode { get; set; }

    [CsvColumn(Name = "ExamPassStatus", FieldIndex = 6)]
    public int? ExamPassStatus { get; set; }

    /// <summary> ExamPassStatus as the registrations' queries select it (alias ExamPassStatusProperty) </summary>
    [XmlIgnore]
    public int? ExamPassStatusProperty { get { return ExamPassStatus; } set { ExamPassStatus = value; } }

    /// <summary>
    /// Kept apart from ExamPassStatus, and CompareTo checks both, so a change to either one counts
    /// as a difference.
    /// </summary>
    [CsvColumn(Name = "ExamPassStatusFlag", FieldIndex = 7)]
    public ExamPassType? ExamPassStatusFlag { get; set; }

    [CsvColumn(Name = "Участник", FieldIndex = 8)]
    public Guid Participant { get; set; }

    [CsvColumn(Name = "ParticipantUID", FieldIndex = 9)]
    public string ParticipantUID { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamFormatName
    {
      // Falls back to the enum's description through GetDescription. Assigning null restores that
      // fallback.
      get { return _examFormatName ?? (ExamFormatCode.GetDescription()); }
      set { _examFormatName = value; }
    }
    [NonSerialized]
    private String _examFormatName;

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExamName
    {
      // Without a loaded ExamDto the numeric code is shown, so Exam 7 displays as "7".
      get { return _examName ?? (ExamDto != null ? ExamDto.ToString() : Exam.ToString()); }
      set { _examName = value; }
    }
    [NonSerialized]
    private String _examName;

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ParticipantName
    {
      // Shows "---" when no ParticipantDto is loaded. When a participant is loaded, its FIO is
      // returned as it is, even if null.
      get { return _participantName ?? (ParticipantDto != null ? ParticipantDto.FIO : "---"); }
      set { _participantName = value; }
    }
    [NonSerialized]
    private String _participantName;

    [XmlIgnore]
    public String GiaName
    {
      // Read-only and not cached: it returns null until ParticipantDto is loaded.
      get { return ParticipantDto != null ? ParticipantDto.GiaName : null; }
    }

    public string UID { get; set; }

    [XmlIgnore]
    public ParticipantsDto ParticipantDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ParticipantsExamsDto))
        return false;
      return Equals((ParticipantsExamsDto)obj);
    }

    public Boolean Equals(ParticipantsExamsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Identity is Participant plus Exam. Format and pass status affect neither equality nor
      // hashing.
      return other.Participant.Equals(Participant)
        && other.Exam == Exam;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Uses the same formula as the seat and distribution DTOs. With Exam 4 the hash is (629 +
        // participantHash) * 37 + 4, wrapping on overflow.
        hash = hash * 37 + Participant.GetHashCode();
        hash = hash * 37 + Exam.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type. It returns 1 if Region, Exam, format, pass status, pass
    /// flag, Participant or the deletion mark differ, and 0 otherwise. UID, ParticipantUID and the
    /// dates are not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ParticipantsExamsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.ExamFormatCode, ExamFormatCode), "ExamFormatCode")
        & CheckChanges(Equals(dto.ExamPassStatus, ExamPassStatus), "ExamPassStatus")
        & CheckChanges(Equals(dto.ExamPassStatusFlag, ExamPassStatusFlag), "ExamPassStatusFlag")
        & CheckChanges(Equals(dto.Participant, Participant), "Участник")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // The visitor picks its overload for this concrete type.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
