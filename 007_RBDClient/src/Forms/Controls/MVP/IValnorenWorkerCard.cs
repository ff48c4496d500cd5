    /*
     * View contract for a worker card. A presenter pushes field values, document types and gender
     * options into the view and reads the user's edits back through the same properties. It
     * listens to events that ask to show locks, refresh the card and issue certificates.
     */
    using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IValnorenWorkerCard : IViewSbor, ISourceControl<ValnorenWorkerDto>, IControlMode, IShowMessage, IFilterControl
    {
        string Surname { get; set; }
        string Name { get; set; }
        string SecondName { get; set; }
        string DocumentSeries { get; set; }
        string DocumentNumber { get; set; }
        Gender? Sex { get; set; }
        int BirthYear { get; set; }
        bool CertificateExist { get; set; }
        string CertificateSubject { get; set; }
        string TokenSerial { get; set; }
        string CertificateStatusName { get; set; }
        string ValnorenPosition { get; set; }
        int? SelectedDocumentType { get; set; }
        /// <summary>
        /// Write-only: the view receives the gender options but offers no getter to read them back.
        /// </summary>
        List<EnumDescription> GenderTypes { set; }
        List<INameEntity<int>> DocumentTypes { get; set; }
        /// <summary>
        /// Write-only switch that decides whether the name fields can be edited.
        /// </summary>
        bool FioEnabled { set; }
        event EventHandler ShowLocks;
        event EventHandler Refresh;
        void UpdateRowGrid(ValnorenWorkerDto row);
        bool IsStationWorkerLockedToChange { get; set; }
        bool IsWorkerFioLocked { get; set; }
        /// <summary>
        /// The event data carries the Guid array of the rows that certificates should be issued
        /// for.
        /// </summary>
        event EventHandler<CustomEventArgs<Guid[]>> OnCertificatesIssuance;
        string Mails { get; set; }
        string Phones { get; set; }
        string Snils { get; set; }
        /// <summary>
        /// Write-only, so the view only displays the login status.
        /// </summary>
        string LoginStatus { set; }
    }
}
