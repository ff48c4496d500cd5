/*
 * View contract for picking workers for an exam within a government and region, then saving the
 * selection.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface ISelectPPEWorkersOnExam: IView
    {
        /// <summary>
        /// Nullable, so no government can be set.
        /// </summary>
        Guid? Government { get; set; }
        int RegionNumber { get; set; }
        IList<PPEWorkerEntity> WorkerList { set; }
        List<PPEWorkerEntity> SelectedWorkers { get; }

        event EventHandler OnSave;
    }
}
