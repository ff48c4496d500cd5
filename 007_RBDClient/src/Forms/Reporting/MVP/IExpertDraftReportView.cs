/*
 * Report view contract exposing only a read-only copy count.
 */
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{

    public interface IExpertDraftReportView : IReportView, IView
    {
        int Copies { get; }
    }
}
