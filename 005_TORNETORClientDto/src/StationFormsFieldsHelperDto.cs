/*
 * Describes one field entry of a station form, with its sort order and the form's name, number and
 * type. Only StationFormsFieldsHelperId decides equality and hashing. CompareTo reports every
 * differing field, the deleted flag included.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RBD;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace TORNETOR.Client.Dto
{
  /// <summary>
  /// Поля форм ППЭ. Identity: StationFormsFieldsHelperId.
  /// </summary>
  [Serializable]
  [Description("Поля форм ППЭ")]
  public class StationFormsFieldsHelperDto : DtoBase, IEquatable<StationFormsFieldsHelperDto>
  {
    public int SortBy { get; set; }

    public string StationFormName { get; set; }

    public int StationFormNumber { get; set; }

    public int StationFormType { get; set; }

    /// <summary>
    /// The sole identity key: two entries with the same id are equal whatever their other fields
    /// hold.
    /// </summary>
    public Guid StationFormsFieldsHelperId { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(StationFormsFieldsHelperDto))
        return false;
      return Equals((StationFormsFieldsHelperDto)obj);
    }

    public Boolean Equals(StationFormsFieldsHelperDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.StationFormsFieldsHelperId.Equals(StationFormsFieldsHelperId);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Gives 17*37 plus the id's hash, that is 629 plus that hash; unchecked lets the sum wrap
        // instead of throwing.
        hash = hash * 37 + StationFormsFieldsHelperId.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or a foreign type, 1 if any compared field differs, and 0 otherwise. The
    /// names of differing fields are recorded after ClearChanges resets the list.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as StationFormsFieldsHelperDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(StringEquals(dto.StationFormName, StationFormName), "StationFormName")
        & CheckChanges(Equals(dto.StationFormNumber, StationFormNumber), "StationFormNumber")
        & CheckChanges(Equals(dto.StationFormType, StationFormType), "StationFormType")
        & CheckChanges(Equals(dto.StationFormsFieldsHelperId, StationFormsFieldsHelperId), "StationFormsFieldsHelperId")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
