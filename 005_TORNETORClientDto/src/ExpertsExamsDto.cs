/*
 * Holds one assignment of an expert to an exam for exchange and bulk import, keyed by the Expert
 * guid and the Exam code. Equality and the hash use only those two keys. CompareTo checks region,
 * exam, expert and the deleted flag, and records each differing field name in Changes. Visitors
 * and collectors reach the record by double dispatch through Visit and Collect.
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
  /// Назначения экспертов на экз.. Identity: Expert, Exam.
  /// </summary>
  [Serializable]
  [Description("Назначения экспертов на экз.")]
  [BulkTable(tableName: "rbd_ExpertsExams", schemaName: "ExpertsExams", RootTagName = "ArrayOfExpertsExamsDto")]
  public class ExpertsExamsDto : DtoCreateDateBase, IEquatable<ExpertsExamsDto>, IDtoWithExpert, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public int Exam { get; set; }

    [XmlIgnore]
    public string ExamName { get; set; }

    public Guid Expert { get; set; }

    [XmlIgnore]
    public ExpertsDto ExpertDto { get; set; }

    /// <summary> Для отображения; computed unless set explicitly </summary>
    [XmlIgnore]
    public String ExpertName
    {
      // A name set explicitly wins. Otherwise the FIO of the linked expert is used, and "---" when
      // no expert is linked.
      get { return _expertName ?? (ExpertDto != null ? ExpertDto.FIO : "---"); }
      set { _expertName = value; }
    }
    /// <summary>
    /// NonSerialized keeps the explicit name out of binary serialization, so after deserialization
    /// the getter falls back to the computed name.
    /// </summary>
    [NonSerialized]
    private String _expertName;

    public string ExpertUID { get; set; }

    /// <summary> ОО эксперта (Guid.Empty, если нет) </summary>
    [XmlIgnore]
    public Guid ID
    {
      // Guid.Empty also when an expert is linked but has no school.
      get { return ExpertDto != null && ExpertDto.School.HasValue ? ExpertDto.School.Value : Guid.Empty; }
    }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(ExpertsExamsDto))
        return false;
      return Equals((ExpertsExamsDto)obj);
    }

    public Boolean Equals(ExpertsExamsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.Expert.Equals(Expert)
        && other.Exam == Exam;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Uses the same two keys as Equals, so equal records hash alike. unchecked lets the
        // multiplication wrap around instead of throwing.
        hash = hash * 37 + Expert.GetHashCode();
        hash = hash * 37 + Exam.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ExpertsExamsDto;
      // Returns before ClearChanges, so Changes keeps what the previous call recorded.
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.Exam, Exam), "Код дня экзамена")
        & CheckChanges(Equals(dto.Expert, Expert), "Эксперт")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    public override ImportGroup ImportGroup
    {
      // Overrides the Commons group that DtoBase returns.
      get { return ImportGroup.Technologies; }
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // this is typed ExpertsExamsDto here, so the compiler binds the ExpertsExamsDto overload of
      // the visitor.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
