/*
 * Mass-action view that raises events to add or remove training-complete marks and can show
 * messages.
 */
using System;
using RBD.Client.MVP;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Controls.WorkerControls.MVP
{
    public interface IWorkerMassTrainingComplete : IView, IShowMessage
    {
        event EventHandler OnTrainingCompleteAdd;
        event EventHandler OnTrainingCompleteRemove;
    }
}
