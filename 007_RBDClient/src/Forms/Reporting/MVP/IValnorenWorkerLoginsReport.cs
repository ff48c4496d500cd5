    /*
     * Same report shape as the station worker logins view, but without id filters or split
     * options: only the new-only and recreate flags, form setup and a removal event.
     */
    using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IValnorenWorkerLoginsReport : IReportView, RBD.Client.MVP.IView, IShowMessage
    {
        /// <summary>
        /// Сообщение (одно для IReportView и IShowMessage)
        /// </summary>
        new void ShowInfoMessage(string message);

        bool NewOnly { get; }
        bool Recreate { get; }
        bool RecreateInactive { get; }
       void SetupForm(bool isMass);
        event EventHandler OnRemove;
    }
}
