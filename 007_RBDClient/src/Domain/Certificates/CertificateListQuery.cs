/*
 * Lists region certificates with their issue data, then adds each certificate's subject name from
 * a second load of the certificate objects. Query holds the SQL with a {0} slot, BeforeGetQuery
 * supplies the optional filter for it, and Execute runs the base query before reading the
 * subjects.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Controls.MVP;

namespace RBD.Client.Domain.Certificates
{
    /// <summary>
    /// Сертификаты (токены) региона с выдачей: держатель (работник ППЭ или сотрудник РЦОИ),
    /// статус выдачи (код статуса), дата статуса, описание, файл. Id строки — CertificateID;
    /// CertificateIssuedId ограничивает список одним сертификатом. Имя субъекта берётся из
    /// самого сертификата (RawData), при нечитаемом сертификате — его регистрационный номер.
    /// </summary>
    public class CertificateListQuery : ReportBaseQuery<CertificateDto>
    {
        /// <summary>
        /// Сертификат (CertificateID), если нужен один
        /// </summary>
        [Parameter]
        public Guid? CertificateIssuedId { get; set; }

        protected override string Query
        {
            get
            {
                // The LEFT JOINs keep certificates that were never issued; for them, holder,
                // status, description, date and file come back null. A certificate with several
                // issue rows appears once per row. WHERE 1 = 1 lets the filter begin with AND.
                return @"
                SELECT c.CertificateID AS Id,
                       c.TokenSN AS TokenSerial,
                       w.Surname AS WorkerSurname,
                       w.Name AS WorkerName,
                       w.SecondName AS WorkerSecondName,
                       ci.StationWorkerID AS StationWorkerId,
                       ci.VALNORENWorkerFIO AS ValnorenWorkerFio,
                       st.CertificateStatusCode AS CertificateStatusId,
                       st.CertificateStatusName AS CertificateStatusName,
                       ci.Description AS Description,
                       ci.StatusDate AS StatusDate,
                       f.FileName AS FileName
                FROM rbd_Certificates c
                LEFT JOIN rbd_CertificatesIssued ci ON ci.CertificateID = c.CertificateID
                LEFT JOIN rbd_StationWorkers w ON w.StationWorkerID = ci.StationWorkerID
                LEFT JOIN rbdc_CertificateStatuses st ON st.CertificateStatusID = ci.CertificateStatusID
                LEFT JOIN rbd_RegionFiles f ON f.FileID = ci.FileID
                WHERE 1 = 1 {0}
                ORDER BY c.TokenSN";
            }
        }

        protected override void BeforeGetQuery()
        {
            // The AND clause applies only when CertificateIssuedId has a value, and then it
            // narrows the list to that one certificate.
            SetStrParam(0, CertificateIssuedId.HasValue, " AND c.CertificateID = :CertificateIssuedId");
        }

        protected override Type QueryTargetType
        {
            get { return typeof(TornetorCertificate); }
        }

        protected override CertificateDto[] Execute(SimpleQuery<CertificateDto> query)
        {
            var rows = base.Execute(query);
            // An empty result skips the second query.
            if (rows.Length == 0) return rows;
            // A single query loads every listed certificate by id, keyed by Id so each row finds
            // its certificate directly. Rows with no match keep SubjectName unset.
            var certificates = ActiveRecordBase<TornetorCertificate>
                .FindAll(Restrictions.In("Id", rows.Select(x => (object)x.Id).ToArray()))
                .ToDictionary(x => x.Id);
            foreach (var row in rows)
            {
                TornetorCertificate certificate;
                if (certificates.TryGetValue(row.Id, out certificate))
                    row.SubjectName = SubjectOf(certificate);
            }
            return rows;
        }

        private static string SubjectOf(TornetorCertificate certificate)
        {
            try
            {
                // Parses the stored bytes as an X.509 certificate and returns its subject
                // distinguished name. Any failure, including missing data, falls back to
                // RegNumber.
                return new X509Certificate2(certificate.RawData).Subject;
            }
            catch (Exception)
            {
                return certificate.RegNumber;
            }
        }
    }
}
