    /*
     * Report view contract whose presenter reads the split mode and recreate flags, sets and reads
     * the id filters, and handles a removal event.
     */
    using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;
using System;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IStationWorkerLoginsReport : IReportView, RBD.Client.MVP.IView, IShowMessage
    {
        /// <summary>
        /// Сообщение (одно для IReportView и IShowMessage)
        /// </summary>
        new void ShowInfoMessage(string message);

        /// <summary>
        /// These id arrays have both getters and setters, so the presenter can prefill a filter and
        /// read it back later.
        /// </summary>
        Guid[] GovernmentIds { get; set; }
        Guid[] AreaIds { get; set; }
        Guid[] SchoolIds { get; set; }

        ReportDataType ReportSplit { get; }
        bool NewOnly { get; }
        bool Recreate { get; }
        bool RecreateInactive { get; }
        bool SplitFiles { get; }
        void SetupForm(bool isMass);
        event EventHandler OnRemove;
    }
}
