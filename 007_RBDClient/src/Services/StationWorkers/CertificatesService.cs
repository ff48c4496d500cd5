/*
 * Attaches an X.509 certificate to the one active station worker whose full name matches the
 * certificate's simple name. The file and byte-array overloads only build the certificate and
 * delegate to the X509Certificate2 overload. Lookup failures, and an existing certificate without
 * permission to replace it, are raised as ApplicationException. The result tells a first load
 * apart from a replacement.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using RBD.Client.Domain;
using RBD.Client.Domain.StationWorkers;
using RBD.Common.Enums;

namespace RBD.Client.Services.StationWorkers
{
    public class CertificatesService
    {
        public static CertificateLoadResult LoadWorkerCertificate(FileInfo file, bool replaceIfExist)
        {
            var certificate = new X509Certificate2(file.FullName);
            return LoadWorkerCertificate(certificate, replaceIfExist);
        }

        public static CertificateLoadResult LoadWorkerCertificate(byte[] certificateRawData, bool replaceIfExist)
        {
            var certificate = new X509Certificate2(certificateRawData);
            return LoadWorkerCertificate(certificate, replaceIfExist);
        }

        public static CertificateLoadResult LoadWorkerCertificate(X509Certificate2 certificate, bool replaceIfExist)
        {
            // The subject's simple name, not the issuer's, is taken as the worker's full name for
            // the lookup.
            var fio = certificate.GetNameInfo(X509NameType.SimpleName, false);
            var workers = StationWorkersRepo.FindByFio(fio);
            if (!workers.Any())
            {
                throw new ApplicationException("Работник не найден");
            }

            // Only active workers count here. For example, one active and two deleted records
            // pass, but two active records fail.
            if (workers.Count(x => x.DeleteType == DeleteType.None) > 1)
            {
                throw new ApplicationException("Найдено несколько работников");
            }

            if (workers.All(x => x.DeleteType != DeleteType.None))
            {
                throw new ApplicationException("Работник удален");
            }

            // At this point exactly one active worker remains, so First cannot fail.
            var worker = workers.First(x => x.DeleteType == DeleteType.None);
            if (worker.Certificate != null)
            {
                if (!replaceIfExist)
                {
                    throw new ApplicationException("Работник имеет сертификат");
                }

                // Both paths store the same raw bytes and differ only in the returned result.
                worker.SetCertificate(certificate.RawData);
                return CertificateLoadResult.Updated;
            }

            worker.SetCertificate(certificate.RawData);

            return CertificateLoadResult.Successful;
        }
    }
}
