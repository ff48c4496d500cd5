/*
 * Moves a certificate status along the fixed chain Loaded, Arrival, Attached, ListPrinted, Issued,
 * and tests statuses against start and end conditions.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Forms.Controls.MVP
{
    public static class StatusBussiness
    {
        /// <summary>
        /// The order of this list defines which status comes next or before.
        /// </summary>
        private static readonly List<CertificateStatus> StatusChain = new List<CertificateStatus>
                                        {
                                            CertificateStatus.Loaded,
                                            CertificateStatus.Arrival,
                                            CertificateStatus.Attached,
                                            CertificateStatus.ListPrinted,
                                            CertificateStatus.Issued
                                        };

        /// <summary>Получение следующего статуса.</summary>
        public static CertificateStatus GetNextStatus(CertificateStatus status)
        {
            // A status missing from the chain, such as IsBad, gives index -1, so the next status
            // is Loaded.
            var ind = StatusChain.IndexOf(status);
            // Past the end of the chain, Issued wraps to Arrival, not Loaded.
            return ind + 1 < StatusChain.Count ? StatusChain[ind + 1] : CertificateStatus.Arrival;
        }

        ///<summary>Получение предыдущего статуса.</summary>
        public static CertificateStatus GetPreviousStatus(CertificateStatus status)
        {
            var ind = StatusChain.IndexOf(status);

            // Loaded has no predecessor and throws. A status outside the chain gives index -1, so
            // StatusChain[-2] throws ArgumentOutOfRangeException.
            if (ind == 0)
                throw new ApplicationException("Нет предыдущего статуса в цепочке статусов");

            return StatusChain[ind - 1];
        }

        public static bool IsStartStatus(CertificateStatus status)
        {
            // False only for Loaded and IsBad; every other status passes.
            return (status != CertificateStatus.Loaded) && (status != CertificateStatus.IsBad);
        }

        public static bool IsEndStatus(CertificateStatus status)
        {
            // False only for IsBad.
            return status != CertificateStatus.IsBad;
        }
    }
}
