/*
 * Holds one certificate-status reference record, keyed by CertificateStatusCode alone. Equals and
 * GetHashCode look only at that code, so a renamed status still matches its earlier copy.
 * CompareTo checks all four fields and IsDeleted, recording each mismatch.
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
  /// Статусы свидетельств. Identity: CertificateStatusCode.
  /// </summary>
  [Serializable]
  [Description("Статусы свидетельств")]
  public class CertificateStatusDto : DtoBase, IEquatable<CertificateStatusDto>
  {
    /// <summary>
    /// Sole identity key, used by both Equals and GetHashCode. Keep it stable while the object sits
    /// in a hashed collection.
    /// </summary>
    public int CertificateStatusCode { get; set; }

    public int CertificateStatusID { get; set; }

    public string CertificateStatusName { get; set; }

    public int SortBy { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Requires the exact type, so derived types are never equal to this one.
      if (obj.GetType() != typeof(CertificateStatusDto))
        return false;
      return Equals((CertificateStatusDto)obj);
    }

    public Boolean Equals(CertificateStatusDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return other.CertificateStatusCode == CertificateStatusCode;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        // Status code 3 hashes to 17 * 37 + 3 = 632, with overflow wrapping inside unchecked.
        hash = hash * 37 + CertificateStatusCode.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or a foreign type, 0 if every compared field matches, 1 if any differs.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as CertificateStatusDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.CertificateStatusCode, CertificateStatusCode), "CertificateStatusCode")
        & CheckChanges(Equals(dto.CertificateStatusID, CertificateStatusID), "CertificateStatusID")
        & CheckChanges(StringEquals(dto.CertificateStatusName, CertificateStatusName), "CertificateStatusName")
        & CheckChanges(Equals(dto.SortBy, SortBy), "Сортировка")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }
  }
}
