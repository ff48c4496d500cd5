/*
 * A document-type lookup record identified by its integer DocumentTypeCode, with CSV column
 * attributes giving the column order code, name, sort order. Equality and hashing use only the
 * code. CompareTo checks every field and IsDeleted and returns -1, 0 or 1. It takes part in no
 * visitor or collector dispatch.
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
  /// Типы документов. Identity: DocumentTypeCode.
  /// </summary>
  [Serializable]
  [Description("Типы документов")]
  public class DocumentTypesDto : DtoBase, IEquatable<DocumentTypesDto>
  {
    [CsvColumn(Name = "Тип документа", FieldIndex = 1)]
    public int DocumentTypeCode { get; set; }

    [CsvColumn(Name = "DocumentTypeName", FieldIndex = 2)]
    public string DocumentTypeName { get; set; }

    [CsvColumn(Name = "Сортировка", FieldIndex = 3)]
    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Exact type match is required, so a derived instance never equals this type.
      if (obj.GetType() != typeof(DocumentTypesDto))
        return false;
      return Equals((DocumentTypesDto)obj);
    }

    public Boolean Equals(DocumentTypesDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Name and sort order do not affect equality. Two rows with code 5 but different names are
      // Equal, and CompareTo returns 1 for them.
      return other.DocumentTypeCode == DocumentTypeCode;
    }

    /// <summary>
    /// Code 5 hashes to 629 + 5 = 634, the same value for every record with that code.
    /// </summary>
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + DocumentTypeCode.GetHashCode();
        return hash;
      }
    }

    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      // A null or foreign obj returns -1 without ClearChanges running.
      var dto = obj as DocumentTypesDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.DocumentTypeCode, DocumentTypeCode), "Тип документа")
        & CheckChanges(StringEquals(dto.DocumentTypeName, DocumentTypeName), "DocumentTypeName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
