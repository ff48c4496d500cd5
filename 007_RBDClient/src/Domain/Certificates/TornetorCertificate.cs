/*
 * ActiveRecord mapping for stored certificate data. It holds the raw certificate bytes as a binary
 * blob, the token serial and the registration number, all required, plus a creation date that is
 * written only on insert. Key assignment and persistence come from BaseGuidKey.
 */
using System;
using System.ComponentModel;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Certificates
{
    /// <summary>
    /// The empty-Guid UnsavedValue on Id matches BaseGuidKey.IsNew, so NHibernate and the base
    /// class agree on which objects are not yet stored.
    /// </summary>
    [ActiveRecord("rbd_Certificates",Lazy=true)]
    public class TornetorCertificate : BaseGuidKey<TornetorCertificate>
    {
        /// <summary>
        /// Идентификатор данных сертификата
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column = "CertificateID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get;  set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate { get; set; }

        /// <summary>
        /// Необработанные данные сертификата
        /// </summary>
        [Property("RawData", NotNull = true, ColumnType = "BinaryBlob")]
        public virtual byte[] RawData { get; set; }

        /// <summary>
        /// Серийный номер токена
        /// </summary>
        [Property("TokenSN", NotNull = true)]
        [Description("Серийный номер токена")]
        public virtual string TokenSn { get; set; }

        /// <summary>
        /// Регистрационный номер сертификата
        /// </summary>
        [Description("Регистрационный номер сертификата")]
        [Property("RegNumber", NotNull = true)]
        public virtual string RegNumber { get; set; }
    }
}
