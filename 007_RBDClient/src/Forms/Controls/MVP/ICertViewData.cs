/*
 * Write-only certificate print fields: school and area codes, name, document series and number,
 * license and probable numbers, wave, print date, reason and main marks.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Consolidation;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface ICertViewData
    {
        int SchoolCode { set; }
        int AreaCode { set; }
        string FIO { set; }
        string DocSeries { set; }
        string DocNumber { set; }
        string LicenseNumber { set; }
        string ProbableNumber { set; }
        string Wave { set; }
        string PrintDate { set; }
        string ReasonPrint { set; }
        IList<PrnfCertificatePrintMainMarks> CertMarksList { set; }
    }
}
