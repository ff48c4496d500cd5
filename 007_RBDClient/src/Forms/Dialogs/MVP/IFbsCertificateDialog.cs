/*
 * Write-only view contract that shows certificate details and its marks under a caption.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IFbsCertificateDialog : IView
    {
        string CaptionText { set; }
        IEnumerable<FbsCertificateMarksEntity> CertificateMarks { set; }
        string RegistrationNumber { set; }
        string TypographicNumber { set; }
        string Status { set; }
        string Fio { set; }
    }
}
