/*
 * Reporting form contract whose only own member is an optional startup section taken from
 * ReportingFormStartupItem.
 */
using System.Windows.Forms;
using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    public enum ReportingFormStartupItem { Sbor, Control, Planning, Check, PPE, OpusReport, Gve, Results, Interview }

    public interface IReportingForm : IView, IChildOfMainForm
    {
        ReportingFormStartupItem? StartupItem { get; set; }
    }
}
