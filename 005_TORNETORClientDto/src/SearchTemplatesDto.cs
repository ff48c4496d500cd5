/*
 * Stores a saved search template, a byte array with its code, name, type and tree type, identified
 * by the SearchTemplateId GUID alone. Equals and GetHashCode use only that id. CompareTo checks
 * every stored field, including UpdateDate and UpdateUserId, to report whether two matched copies
 * differ.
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
  /// Шаблоны поиска. Identity: SearchTemplateId.
  /// </summary>
  [Serializable]
  [Description("Шаблоны поиска")]
  public class SearchTemplatesDto : DtoBase, IEquatable<SearchTemplatesDto>
  {
    public MainTreeType MainTreeType { get; set; }

    public string SearchTemplateCode { get; set; }

    public Guid SearchTemplateId { get; set; }

    public string SearchTemplateName { get; set; }

    public SearchTemplateType SearchTemplateType { get; set; }

    /// <summary>
    /// Holds the template data as raw bytes; this class does not interpret their contents.
    /// </summary>
    public byte[] Template { get; set; }

    public DateTime UpdateDate { get; set; }

    /// <summary>
    /// Nullable, so object.Equals in CompareTo treats two nulls as equal and a null against a GUID
    /// as a change.
    /// </summary>
    public Guid? UpdateUserId { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(SearchTemplatesDto))
        return false;
      return Equals((SearchTemplatesDto)obj);
    }

    public Boolean Equals(SearchTemplatesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Only the GUID counts, so a renamed template with the same id is still equal.
      return other.SearchTemplateId.Equals(SearchTemplateId);
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Only the id feeds the hash, matching Equals; unchecked lets the arithmetic wrap rather
        // than throw.
        hash = hash * 37 + SearchTemplateId.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 1 if any check fails and 0 otherwise. Because
    /// UpdateDate and UpdateUserId are checked, a fresh edit stamp alone counts as a change.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as SearchTemplatesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.MainTreeType, MainTreeType), "MainTreeType")
        & CheckChanges(StringEquals(dto.SearchTemplateCode, SearchTemplateCode), "SearchTemplateCode")
        & CheckChanges(Equals(dto.SearchTemplateId, SearchTemplateId), "SearchTemplateId")
        & CheckChanges(StringEquals(dto.SearchTemplateName, SearchTemplateName), "SearchTemplateName")
        & CheckChanges(Equals(dto.SearchTemplateType, SearchTemplateType), "SearchTemplateType")
        & CheckChanges(Equals(dto.Template, Template), "Template")
        & CheckChanges(Equals(dto.UpdateDate, UpdateDate), "Дата-время изменения")
        & CheckChanges(Equals(dto.UpdateUserId, UpdateUserId), "UpdateUserId")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
