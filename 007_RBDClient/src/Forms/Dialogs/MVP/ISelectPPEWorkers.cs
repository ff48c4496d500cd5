/*
 * View contract for selecting PPE workers. The presenter fills positions and governments, reads
 * the filter flags on OnFind, binds WorkerList, and reads SelectedWorkers on OnSave.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface ISelectPPEWorkers: IView, IShowMessage
    {
        /// <summary>
        /// Filter flags read when OnFind fires.
        /// </summary>
        bool ShowWithSelectedPositionOnly { get; set; }
        bool ShowOnlyUnappointed { get; set; }
        bool EnableGovernmentFilter { set; }
        List<INameEntity<int>> WorkerPositions { set; }
        int SelectedWorkerPosition { get; set; }
        /// <summary>
        /// Governments is an array for the filter; GovernmentName shows a single one.
        /// </summary>
        Guid[] Governments { get; set; }
        int RegionNumber { get; set; }
        INameEntity<Guid> GovernmentName { set; }
        IList<PPEWorkerEntity> WorkerList {set;}
        List<PPEWorkerEntity> SelectedWorkers { get; }

        event EventHandler OnFind;
        event EventHandler OnSave;
    }
}
