/*
 * Mass-action view that raises OnNeedTokenAdd and OnNeedTokenRemove and can show messages.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Controls.WorkerControls.MVP
{
    public interface IWorkerMassNeedCertificate : IView, IShowMessage
    {
        event System.EventHandler OnNeedTokenAdd;
        event EventHandler OnNeedTokenRemove;
    }
}
