/*
 * Holds one citizenship reference record, identified by CitizenshipCode alone. The CsvColumn
 * attributes let LINQtoCSV read and write it as a four-column CSV row. Equals and GetHashCode use
 * only the code, while CompareTo compares every column plus IsDeleted and records the differences.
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
  /// Гражданство. Identity: CitizenshipCode.
  /// </summary>
  [Serializable]
  [Description("Гражданство")]
  public class CitizenshipDto : DtoBase, IEquatable<CitizenshipDto>
  {
    /// <summary>
    /// FieldIndex fixes the column order from 1 to 4, and Name sets the header text. The SortBy
    /// column is headed "Сортировка", the same label CompareTo records for that field.
    /// </summary>
    [CsvColumn(Name = "CitizenshipCode", FieldIndex = 1)]
    public int CitizenshipCode { get; set; }

    [CsvColumn(Name = "CitizenshipID", FieldIndex = 2)]
    public int CitizenshipID { get; set; }

    [CsvColumn(Name = "CitizenshipName", FieldIndex = 3)]
    public string CitizenshipName { get; set; }

    [CsvColumn(Name = "Сортировка", FieldIndex = 4)]
    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact type match: subclasses never compare equal.
      if (obj.GetType() != typeof(CitizenshipDto))
        return false;
      return Equals((CitizenshipDto)obj);
    }

    public Boolean Equals(CitizenshipDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Name, ID and sort order are ignored. Two rows with code 7 are equal even when their names
      // differ.
      return other.CitizenshipCode == CitizenshipCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Code 7 gives 17 * 37 + 7 = 636.
        hash = hash * 37 + CitizenshipCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Yields -1 for null or other types, 0 on a full match, 1 when any field or IsDeleted differs.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as CitizenshipDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.CitizenshipCode, CitizenshipCode), "CitizenshipCode")
        & CheckChanges(Equals(dto.CitizenshipID, CitizenshipID), "CitizenshipID")
        & CheckChanges(StringEquals(dto.CitizenshipName, CitizenshipName), "CitizenshipName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
