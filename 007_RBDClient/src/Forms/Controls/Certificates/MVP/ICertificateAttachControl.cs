using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Certificates.MVP
{
    /// <summary>
    /// Chooses which worker source the certificate attaches to: a station worker, or an VALNOREN
    /// employee given by a worker or a name.
    /// </summary>
    // SelectWorkerType is the enum of RBD.Client.Forms.Controls.Certificates (SelectWorkerType.cs).

    public interface ICertificateAttachControl: IView, IShowMessage
    {
        INameEntity<Guid> StationWorker { get; set; }
        INameEntity<Guid> ValnorenWorker { get; set; }
        string ValnorenWorkerFio { get; set; }

        SelectWorkerType WorkerType { get; set; }

        /// <summary>
        /// Raised when the station-worker picker is clicked, so the presenter can supply the
        /// selection.
        /// </summary>
        event EventHandler OnStationWorkerClick;
    }
}
