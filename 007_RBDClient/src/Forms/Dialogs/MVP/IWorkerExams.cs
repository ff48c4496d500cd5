/*
 * Contract for a worker's exam dates. The view tracks chosen and deleted rows separately so the
 * presenter can save both.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IWorkerExams : IControlMode
    {
        List<WorkerOnDateEntity> WorkerExams { set; }

        IEnumerable<WorkerOnDateEntity> ChoosedWorkerExams { get; }
        List<WorkerOnDateEntity> DeletedWorkerExams { get; set; }
    }
}
