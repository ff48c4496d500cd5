/*
 * Holds a certificate key record identified by the pair Region and CertificateKeyType, where
 * Region comes from the base class. The BulkTable attribute binds the type to the
 * rbd_CertificateKeys table and the CertificateKeys XML file for batch exchange. Visit hands the
 * record to a processor visitor, and CompareTo records which content fields differ from another
 * record.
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
  /// Ключи сертификатов. Identity: Region, CertificateKeyType.
  /// </summary>
  [Serializable]
  [Description("Ключи сертификатов")]
  [BulkTable(tableName: "rbd_CertificateKeys", schemaName: "CertificateKeys", RootTagName = "ArrayOfCertificateKeysDto")]
  public class CertificateKeysDto : DtoCreateDateBase, IEquatable<CertificateKeysDto>, IUidableDto, IDtoProcessorAccepter
  {
    public byte[] CertificateKey { get; set; }

    public int CertificateKeyType { get; set; }

    public string UID { get; set; }

    public override Boolean Equals(Object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      if (obj.GetType() != typeof(CertificateKeysDto))
        return false;
      return Equals((CertificateKeysDto)obj);
    }

    public Boolean Equals(CertificateKeysDto other)
    {
      if (ReferenceEquals(null, other))
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Only the two key fields count. Records with the same region and key type are equal
      // whatever their CertificateKey bytes or UID.
      return other.Region == Region
        && other.CertificateKeyType == CertificateKeyType;
    }

    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        hash = hash * 37 + Region.GetHashCode();
        // Inside unchecked, overflow wraps silently. If Region hashes to 1 and the key type is 2,
        // the result is (629 + 1) * 37 + 2 = 23312.
        hash = hash * 37 + CertificateKeyType.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Returns -1 for null or another type, 0 when all compared fields match, otherwise 1. UID is
    /// not among the compared fields.
    /// </summary>
    public override Int32 CompareTo(Object obj)
    {
      var flag = true;
      var dto = obj as CertificateKeysDto;
      if (dto == null)
        return -1;

      ClearChanges();

      // & rather than && runs every CheckChanges, so all changed fields are recorded.
      if (!(flag
        & CheckChanges(Equals(dto.Region, Region), "Регион")
        & CheckChanges(Equals(dto.CertificateKey, CertificateKey), "CertificateKey")
        & CheckChanges(Equals(dto.CertificateKeyType, CertificateKeyType), "CertificateKeyType")
        & CheckChanges(dto.IsDeleted == IsDeleted, "Удалено")
        ))
        return 1;

      return 0;
    }

    /// <summary>
    /// This is double dispatch: passing this with its static type selects the visitor's
    /// CertificateKeysDto overload and returns that overload's result.
    /// </summary>
    public override T Visit<T>(IDtoProcessVisitor<T> visitor)
    {
      return visitor.Visit(this);
    }
  }
}
