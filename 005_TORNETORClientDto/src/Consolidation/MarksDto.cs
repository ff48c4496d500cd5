/*
 * Holds one result row of res_Marks for a human test, linked by HumanTestUID. Every score field is
 * a string, so all of them are compared with StringEquals rather than Equals. Equals and
 * GetHashCode rely solely on the inherited DtoID. CompareTo reports which of Region, the thirteen
 * mark and result strings and IsDeleted changed, returning 1 if any did and 0 otherwise. Visit and
 * Collect dispatch the row to visitors and collectors by its concrete type.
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
  /// Результаты. Identity: DtoID.
  /// </summary>
  [Serializable]
  [Description("Результаты")]
  [BulkTable(tableName: "res_Marks", schemaName: "Marks", RootTagName = "ArrayOfMarksDto", IsResTable = true)]
  public class MarksDto : RegionDtoBase, IEquatable<MarksDto>, IUidableDto, IDtoProcessorAccepter, IDtoCollectorAccepter
  {
    /// <summary>
    /// HumanTestUID and UID are not compared in CompareTo, so relinking a result to another test
    /// alone is not reported as a change.
    /// </summary>
    public string HumanTestUID { get; set; }

    public string Mark100 { get; set; }

    public string Mark5 { get; set; }

    public string MarkX { get; set; }

    public string PercentMark { get; set; }

    public string PrimaryMark { get; set; }

    public string PrimaryMarkB { get; set; }

    public string PrimaryMarkC { get; set; }

    public string PrimaryMarkD { get; set; }

    public string Rating { get; set; }

    public string TestResultB { get; set; }

    public string TestResultC { get; set; }

    public string TestResultD { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Comparing GetType to typeof(MarksDto) excludes derived types, keeping Equals symmetric.
      if (obj.GetType() != typeof(MarksDto))
        return false;
      return Equals((MarksDto)obj);
    }

    public Boolean Equals(MarksDto other)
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
        // Example: DtoID hash 1 gives 630. Two MarksDto with equal DtoID always share a hash code,
        // as Equals requires.
        hash = hash * 37 + DtoID.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as MarksDto;
      // Null or a non-MarksDto gives -1, and the change list from the last call remains.
      if (dto == null)
        return -1;

      // Must run before the checks; otherwise mismatches from an earlier comparison would mix with
      // these.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(StringEquals(dto.Mark100, Mark100), "Mark100")
        & CheckChanges(StringEquals(dto.Mark5, Mark5), "Mark5")
        & CheckChanges(StringEquals(dto.MarkX, MarkX), "MarkX")
        & CheckChanges(StringEquals(dto.PercentMark, PercentMark), "PercentMark")
        & CheckChanges(StringEquals(dto.PrimaryMark, PrimaryMark), "PrimaryMark")
        & CheckChanges(StringEquals(dto.PrimaryMarkB, PrimaryMarkB), "PrimaryMarkB")
        & CheckChanges(StringEquals(dto.PrimaryMarkC, PrimaryMarkC), "PrimaryMarkC")
        & CheckChanges(StringEquals(dto.PrimaryMarkD, PrimaryMarkD), "PrimaryMarkD")
        & CheckChanges(StringEquals(dto.Rating, Rating), "Rating")
        & CheckChanges(StringEquals(dto.TestResultB, TestResultB), "TestResultB")
        & CheckChanges(StringEquals(dto.TestResultC, TestResultC), "TestResultC")
        & CheckChanges(StringEquals(dto.TestResultD, TestResultD), "TestResultD")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      // 0 only when all fourteen checks, Region through IsDeleted, passed.
      return 0;
    }

    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      // Dispatches to the visitor's MarksDto overload and passes its result back.
      return visitor.Visit(this);
    }

    public void Collect(IDtoDataCollector collector)
    {
      collector.Collect(this);
    }
  }
}
