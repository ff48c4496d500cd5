/*
 * Maps the certificate status lookup table to the shared dictionary base. Id, Code and Name are
 * bound to their own column names, and rows are read through the generic cache.
 */
using System;
using System.ComponentModel;
using Castle.ActiveRecord;
using NHibernate;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Client.Common.Entity;

namespace RBD.Client.Domain.Dictionaries
{
    /// <summary>
    /// Статусы сертификатов
    /// </summary>
    [Serializable]
    [Description("Статусы сертификатов")]
    [ActiveRecord("rbdc_CertificateStatuses", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcCertificateStatuses : RbdcBaseDictionary<RbdcCertificateStatuses>
    {

        /// <summary>
        /// With an assigned key, NHibernate does not generate the id, so it must be set before the
        /// row is saved.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "CertificateStatusID")]
        public override int Id { get; set; }

        [Property("CertificateStatusCode", NotNull = true)]
        public override int Code { get; set; }

        [Property("CertificateStatusName", NotNull = true)]
        public override string Name { get; set; }
    }
    
}
