using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services;

namespace RBD.Client.Domain.Certificates
{
    /// <summary>
    /// Record of a certificate issued to a registration station worker, with status and status
    /// date; Certificate is required while the worker may be null.
    /// </summary>
    [ActiveRecord("rbd_CertificatesIssued",Lazy=true)]
    public class RbdCertificatesIssued:BaseGuidKey<RbdCertificatesIssued>
    {
        /// <summary>
        /// Идентификатор записи о выданном сертификате
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column = "CertificateIssuedID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get;  set; }

        /// <summary>
        /// Дата создания записи
        /// </summary>
        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate { get; set; }

        /// <summary>
        /// Дата обновления записи
        /// </summary>
        [Property]
        public virtual DateTime UpdateDate { get; set; }

        /// <summary>
        /// Сертификат
        /// </summary>
        [BelongsTo("CertificateID", NotNull = true)]
        public virtual TornetorCertificate Certificate { get; set; }

        /// <summary>
        /// Работник пункта регистрации
        /// </summary>
        [BelongsTo("StationWorkerID")]
        public virtual RbdStationWorkers StationWorker { get; set; }

        /// <summary>
        /// ФИО работника РЦОИ
        /// </summary>
        [Property("VALNORENWorkerFIO")]
        public virtual string ValnorenWorkerFio { get; set; }

        /// <summary>
        /// Статус сертификата
        /// </summary>
        [BelongsTo("CertificateStatusID")]
        public virtual RbdcCertificateStatuses Status { get; set; }

        /// <summary>
        /// Optional link to a region file.
        /// </summary>
        [BelongsTo("FileID")]
        public virtual RbdRegionFiles File { get; set; }

        /// <summary>
        /// Дата установки статуса
        /// </summary>
        [Property("StatusDate")]
        public virtual DateTime StatusDate { get; set; }
        /// <summary>
        /// Free-text note.
        /// </summary>
        [Property("Description")]
        public virtual String Description { get; set; }

        /// <summary>
        /// Получить запись о выданном сертификате по сертификату
        /// </summary>
        /// <param name="certificateId">
        /// Идентификатор сертификата
        /// </param>
        /// <returns>
        /// Запись о выданном сертификате
        /// </returns>
        public static RbdCertificatesIssued TryFindBycertificateId(Guid certificateId)
        {
            // When several records point to the same certificate, the first one returned is used;
            // null when there are none.
            var queryFilter = new List<ICriterion>
                {Restrictions.Eq("Certificate.Id", certificateId)};
            return FindAll(queryFilter.ToArray()).FirstOrDefault();
        }
    }
}
