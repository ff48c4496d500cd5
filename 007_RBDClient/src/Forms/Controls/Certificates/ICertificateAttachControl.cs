using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Certificates
{
    /// <summary>
    /// Certificate attach control: the owner is either a station worker or an VALNOREN employee, chosen
    /// by WorkerType.
    /// </summary>
    public interface ICertificateAttachControl : IView, IShowMessage
    {
        INameEntity<Guid> StationWorker { get; set; }
        string ValnorenEmployee { get; set; }
        SelectWorkerType WorkerType { get; set; }
        event EventHandler OnStationWorkerClick;
    }
}
