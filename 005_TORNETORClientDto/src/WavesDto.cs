/*
 * Holds one stage record mapped to four CSV columns, SchemeVersionID, WaveCode, WaveGlobalID and
 * WaveName, in FieldIndex order. Equals and GetHashCode look only at WaveCode, so the same wave
 * under another scheme version is equal and hashes alike. CompareTo checks all four properties and
 * IsDeleted, answering 1 on any difference, 0 on none, and -1 for null or another type.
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
  /// Этапы. Identity: WaveCode.
  /// </summary>
  [Serializable]
  [Description("Этапы")]
  public class WavesDto : DtoBase, IEquatable<WavesDto>, IDtoWithSchemeVersion
  {
    /// <summary>
    /// Stored as a decimal, so the boxed comparison in CompareTo treats 1.0 and 1.00 as equal.
    /// </summary>
    [CsvColumn(Name = "SchemeVersionID", FieldIndex = 1)]
    public decimal SchemeVersionID { get; set; }

    [CsvColumn(Name = "Этап", FieldIndex = 2)]
    public int WaveCode { get; set; }

    [CsvColumn(Name = "WaveGlobalID", FieldIndex = 3)]
    public int WaveGlobalID { get; set; }

    [CsvColumn(Name = "WaveName", FieldIndex = 4)]
    public string WaveName { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(WavesDto))
        return false;
      return Equals((WavesDto)obj);
    }

    public Boolean Equals(WavesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.WaveCode == WaveCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // WaveCode 1 hashes to 17*37+1 = 630.
        hash = hash * 37 + WaveCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as WavesDto;
      if (dto == null)
        return -1;

      // The labels passed below are the CsvColumn names, with Этап for WaveCode among them.
      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SchemeVersionID, SchemeVersionID), "SchemeVersionID")
        & CheckChanges(Equals(dto.WaveCode, WaveCode), "Этап")
        & CheckChanges(Equals(dto.WaveGlobalID, WaveGlobalID), "WaveGlobalID")
        & CheckChanges(StringEquals(dto.WaveName, WaveName), "WaveName")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
