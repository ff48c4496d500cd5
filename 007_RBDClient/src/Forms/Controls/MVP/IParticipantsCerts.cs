/*
 * View contract for the list of printed certificates. Besides the shared list, filter, tab-page
 * and paging interfaces, it exposes write-only fields for the selected certificate and an array of
 * its marks. The presenter pushes these values in and never reads them back.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Список напечатанных свидетельств: сведения выбранного свидетельства (страница 0) и его
    /// баллы по предметам (страница 1).
    /// </summary>
    public interface IParticipantsCerts : IViewSbor, IControlMode, IShowMessage, IFilterControl,
        ITabPageControl, ISourceControl<ParticipantCertMain>, IPageControl
    {
        int SchoolCode { set; }
        int AreaCode { set; }
        string FIO { set; }
        string DocSeries { set; }
        string DocNumber { set; }
        string LicenseNumber { set; }
        string Wave { set; }
        string ProbableNumber { set; }
        string PrintDate { set; }
        string ReasonPrint { set; }
        PrnfCertificatePrintMainMarks[] CertMarksList { set; }
    }
}
