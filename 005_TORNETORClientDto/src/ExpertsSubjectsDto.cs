/*
 * Links one expert to one subject, identified by the Expert guid and SubjectCode. Equals and
 * GetHashCode use that pair, while CompareTo compares the stored fields and flags any difference.
 * CheckFormInt and ThirdVerifyAccProperty are integer twins of CheckForm and ThirdVerifyAcc that
 * match query columns. Visit and Collect hand the record to a processing visitor or a data
 * collector, and the XmlIgnore links carry the expert and category records without serializing
 * them.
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
  /// Предметы экспертов. Identity: Expert, SubjectCode.
  /// </summary>
  [Serializable]
  [Description("Предметы экспертов")]
  [BulkTable(tableName: "rbd_ExpertsSubjects", schemaName: "ExpertsSubjects", RootTagName = "ArrayOfExpertsSubjectsDto")]
  public class ExpertsSubjectsDto : RegionDtoBase, IEquatable<ExpertsSubjectsDto>, IDtoWithExpert, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    public int CheckForm { get; set; }

    /// <summary> CheckForm as ExpertsSubjectsDtoQuery selects it (CheckForm as CheckFormInt) </summary>
    [XmlIgnore]
    public int CheckFormInt { get { return CheckForm; } set { CheckForm = value; } }

    public Guid Expert { get; set; }

    public int? ExpertCategoryCode { get; set; }

    /// <summary>
    /// The linked category record is neither serialized nor compared. Only the id and code fields
    /// take part in CompareTo.
    /// </summary>
    [XmlIgnore]
    public ExpertCategoriesDto ExpertCategoryDto { get; set; }

    public int? ExpertCategoryId { get; set; }

    public string ExpertUID { get; set; }

    public int SubjectCode { get; set; }

    public bool ThirdVerifyAcc { get; set; }

    /// <summary> ThirdVerifyAcc as ExpertsSubjectsDtoQuery selects it (CAST(ThirdVerifyAcc AS INTEGER) as ThirdVerifyAccProperty) </summary>
    [XmlIgnore]
    public int ThirdVerifyAccProperty { get { return ThirdVerifyAcc ? 1 : 0; } set { ThirdVerifyAcc = value != 0; } }

    public bool VoiceCheckForm { get; set; }

    public string UID { get; set; }

    /// <summary>
    /// The linked expert is not compared. Expert, the guid, is what identity and CompareTo use.
    /// </summary>
    [XmlIgnore]
    public ExpertsDto ExpertDto { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // This is an exact type test, so derived-class instances never compare equal.
      if (obj.GetType() != typeof(ExpertsSubjectsDto))
        return false;
      return Equals((ExpertsSubjectsDto)obj);
    }

    public Boolean Equals(ExpertsSubjectsDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // ExpertUID, UID and the category fields are not part of identity, so one expert can have
      // only one record per SubjectCode under this equality.
      return other.Expert.Equals(Expert)
        && other.SubjectCode == SubjectCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Combined in order as (17 * 37 + expertHash) * 37 + SubjectCode. An int's hash is its own
        // value, and unchecked lets the arithmetic wrap.
        hash = hash * 37 + Expert.GetHashCode();
        hash = hash * 37 + SubjectCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 when any check is false, and 0 otherwise. ExpertUID,
    /// UID and the linked records are not compared.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as ExpertsSubjectsDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.CheckForm, CheckForm), "CheckForm")
        & CheckChanges(Equals(dto.Expert, Expert), "Эксперт")
        & CheckChanges(Equals(dto.ExpertCategoryCode, ExpertCategoryCode), "ExpertCategoryCode")
        & CheckChanges(Equals(dto.ExpertCategoryId, ExpertCategoryId), "ExpertCategoryId")
        & CheckChanges(Equals(dto.SubjectCode, SubjectCode), "Предмет")
        & CheckChanges(Equals(dto.ThirdVerifyAcc, ThirdVerifyAcc), "ThirdVerifyAcc")
        & CheckChanges(Equals(dto.VoiceCheckForm, VoiceCheckForm), "VoiceCheckForm")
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
      // Passes this record to the collector's Collect overload for ExpertsSubjectsDto, in the same
      // way Visit does for processing visitors.
      collector.Collect(this);
    }
  }
}
