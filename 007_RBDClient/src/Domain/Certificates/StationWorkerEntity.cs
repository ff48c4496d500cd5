/*
 * Extends the Guid-keyed name entity with worker, passport, certificate and token fields; equality
 * and hashing still use only the four inherited fields.
 */
using RBD.Client.Common.Entity;

namespace RBD.Client.Domain.Certificates
{
    public class StationWorkerEntity : NameEntity
    {
        public int StationWorkerCode { get; set; }

        public string PassportSeriaNumber { get; set; }

        public int? GovernmentCode { get; set; }

        public string CertificateSubject { get; set; }

        public string TokenSerial { get; set; }
    }
}
