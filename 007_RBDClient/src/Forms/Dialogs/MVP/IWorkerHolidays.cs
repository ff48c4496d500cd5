/*
 * Contract for a worker's holidays. It keeps the full list, the chosen rows and the deleted rows.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IWorkerHolidays : IControlMode
    {
        List<WorkerHolidaysEntity> WorkerHolidays { get; set; }

        IEnumerable<WorkerHolidaysEntity> ChoosedWorkerHolidays { get; }
        List<WorkerHolidaysEntity> DeletedWorkerHolidays { get; set; }
    }
}
