/*
 * ActiveRecord entity for rbd_CertificateKeys, holding a certificate key of a given
 * CertificateKeyTypes kind as a required binary blob.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Lazy = true makes NHibernate load instances through proxies, which is why the mapped members
    /// are virtual.
    /// </summary>
    [ActiveRecord("rbd_CertificateKeys", Lazy = true)]
    public class RbdCertificateKeys : BaseGuidCreateDate<RbdCertificateKeys>
    {
        #region Свойства


        /// <summary>
        /// The id is assigned by the caller before saving; the all-zero Guid marks an instance as
        /// not yet saved.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "CertificateKeyID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }
        /// <summary>
        /// Тип ключа сертификата
        /// </summary>
        [Property("CertificateKeyType", NotNull = true)]
        public virtual CertificateKeyTypes CertificateKeyType { get; set; }
        /// <summary>
        /// Массив байт ключа сертификата 
        /// </summary>
        [Property("CertificateKey", NotNull = true, ColumnType = "BinaryBlob")]
        public virtual byte[] CertificateKey { get; set; }

        #endregion
    }
}
